using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.UserStories
{
    /// <summary>Property page of a sprint: its goal.</summary>
    public class SprintControl : TextPropertyPage
    {
        public SprintControl(IPropertiesDialog form, Project project) : base(form, project, "Goal")
        {
        }
    }
}
