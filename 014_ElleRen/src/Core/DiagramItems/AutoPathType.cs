/*
 * Automatic path modes: none, auto, or auto with adjusted end side.
 */
using System;

namespace ElleRen.Core.DiagramItems
{
    [Serializable]
    public enum AutoPathType
    {
        None,
        Auto,
        AutoWithAdjustedEndSide
    }
}
