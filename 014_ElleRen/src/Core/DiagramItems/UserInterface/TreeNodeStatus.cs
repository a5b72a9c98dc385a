/*
 * Names tree node states: Leaf, Collapsed and Expanded, numbered 0 to 2.
 */
using System;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    #region Enum TreeNodeStatus

    public enum TreeNodeStatus
    {
        Leaf,
        Collapsed,
        Expanded
    }
    #endregion
}
