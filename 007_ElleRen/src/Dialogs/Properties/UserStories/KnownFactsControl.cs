using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.UserStories
{
    /// <summary>Property page of a user story: the facts already known about it.</summary>
    public class KnownFactsControl : TextPropertyPage
    {
        public KnownFactsControl(IPropertiesDialog form, Project project) : base(form, project, "KnownFacts")
        {
        }
    }
}
