/*
 * Names text alignments, Left to Justify (0 to 3); the enum is marked Serializable.
 */
using System;

namespace ElleRen.Core.Documenting.Document
{
    #region Enum Alignment

    [Serializable]
    public enum Alignment
    {
        Left,
        Center,
        Right,
        Justify
    }
    #endregion
}
