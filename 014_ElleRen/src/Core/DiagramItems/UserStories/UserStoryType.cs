/*
 * Names user story kinds: Default (0) and Epic (1).
 */
using System;

namespace ElleRen.Core.DiagramItems.UserStories
{
    #region Enum UserStoryType

    public enum UserStoryType
    {
        Default,
        Epic
    }
    #endregion
}
