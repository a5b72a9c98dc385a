using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Pickers
{
    /// <summary>
    /// Picks the repository (a folder of the project) that elements go to: the folder picker under
    /// the name its callers use, Repository holding the choice.
    /// </summary>
    public class RepositoryPickerForm : FolderPickerForm
    {
        public RepositoryPickerForm(Project project)
            : base(project)
        {
        }

        public IElementRepository Repository => Folder;
    }
}
