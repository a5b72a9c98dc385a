/*
 * Auto-export locations valued zero to two: project folder, project subfolder or custom folder.
 */
namespace ElleRen.Saving
{
    public enum AutoExportPlace { ProjectFolder=0, ProjectSubFolder = 1, CustomFolder=2}
}
