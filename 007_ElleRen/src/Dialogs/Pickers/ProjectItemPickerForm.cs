using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Pickers
{
    /// <summary>
    /// Picks any item of the project (folder, diagram, element) from the project tree:
    /// the element picker under the name its callers use, SelectedItem holding the choice.
    /// </summary>
    public class ProjectItemPickerForm : ElementPickerForm
    {
        public ProjectItemPickerForm(Project project)
            : base(project)
        {
        }

        public IIdentifiableProjectItem SelectedItem => SelectedElement;
    }
}
