using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.ResourceEditor
{
    /// <summary>
    /// The dialog that builds a resource item (a file or a hyperlink) for the project: the add
    /// resource form under the name its callers use; Result holds the item after OK.
    /// </summary>
    public class ResourceEditorForm : AddResourceForm
    {
        public ResourceEditorForm(Project project, ResourceItem resource = null)
            : base(project)
        {
            Result = resource;
        }
    }
}
