/*
 * Serializable initial expansion states for the project tree, including restoring a saved state.
 */
using System;
using ElleRen.ProjectTreeCreation;
using System.Windows.Forms;
using GarreTix.Common.Gui;

namespace ElleRen
{
    [Serializable()]
    public enum ProjectTreeInitialState { FullyExpanded, ExpandedProject, ExpandedFolders, Collapsed, RestoreSavedState };
}
