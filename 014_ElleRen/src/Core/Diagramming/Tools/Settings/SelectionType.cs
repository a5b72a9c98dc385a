/*
 * Names selection matching modes, Intersection (0) or FullContainment (1); the enum is marked
 * Serializable.
 */
using System;

namespace ElleRen.Core.Diagramming.Tools.Settings
{
    #region Enum SelectionType

    /// <summary>
    /// Selection type enumeration.
    /// </summary>
    [Serializable]
    public enum SelectionType
    {
        Intersection,
        FullContainment
    }
    #endregion
}
