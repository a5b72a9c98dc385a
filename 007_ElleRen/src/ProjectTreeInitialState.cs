using System;

namespace ElleRen
{
    /// <summary>
    /// Represents the initial state of the treeview whenever a project is opened
    /// </summary>
    [Serializable]
	public enum ProjectTreeInitialState
    {
        /// <summary>
        /// Whenever a project is opened, all children of the project are expanded
        /// </summary>
        FullyExpanded,
        /// <summary>
        /// Whenever a project is opened, the direct children of the project are expanded
        /// </summary>
        ExpandedProject,
        /// <summary>
        /// Whenever a project is opened, the direct children of foldres are expanded
        /// </summary>
        ExpandedFolders,
        /// <summary>
        /// Whenever a project is opened, the project is collapsed
        /// </summary>
        Collapsed,
        /// <summary>
        /// Whenever a project is opened, the saved state of the treenav is restored
        /// </summary>
        RestoreSavedState
    }
}
