/*
 * Kinds of window: a diagram, a folder overview or project properties. Folder is an alias of
 * FolderOverview.
 */
using ElleRen;

namespace ElleRen.Core.Projecting;

public enum WindowType
{
    Diagram = 0,
    FolderOverview,
    ProjectProperties,
    Folder = FolderOverview
}
