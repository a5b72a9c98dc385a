using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Idef0
{
    /// <summary>Property page of an IDEF0 activity: its key performance indicators, one a line.</summary>
    public class KpiDefinitionControl : TextPropertyPage
    {
        public KpiDefinitionControl(IPropertiesDialog form, Project project) : base(form, project, "KeyPerformanceIndicators")
        {
        }
    }
}
