/*
 * Names field selection policies: Never (0), Always (1) or Smart (2).
 */
using System;

namespace ElleRen.Core.Diagramming.Tools.Settings
{
    #region Enum FieldSelectionType

    public enum FieldSelectionType
    {
        Never,
        Always,
        Smart,
    }
    #endregion
}
