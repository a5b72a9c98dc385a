using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Roadmap
{
    /// <summary>Property page of a roadmap label: its description.</summary>
    public class LabelDefinitionControl : TextPropertyPage
    {
        public LabelDefinitionControl(IPropertiesDialog form, Project project) : base(form, project, "Description")
        {
        }
    }
}
