/*
 * Where automatic exports go: the project folder, a project subfolder or a custom folder.
 */
namespace ElleRen.Saving;

public enum AutoExportPlace
{
    ProjectFolder,
    ProjectSubFolder,
    CustomFolder
}
