using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.UI
{
    /// <summary>Property page of a mock-up menu: its items, one a line.</summary>
    public class MenuDefinitionControl : TextPropertyPage
    {
        public MenuDefinitionControl(IPropertiesDialog form, Project project) : base(form, project, "MenuItems")
        {
        }
    }
}
