/*
 * Names page orientations, Portrait (0) and Landscape (1); the enum is marked Serializable.
 */
using System;

namespace ElleRen.Core.Documenting.Document
{
    #region Enum PageOrientation

    [Serializable]
    public enum PageOrientation
    {
        Portrait,
        Landscape
    }
    #endregion
}
