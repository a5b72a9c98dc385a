using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.UI
{
    /// <summary>Property page of a mock-up grid: its rows, one a line, the cells of a row separated by semicolons.</summary>
    public class GridRowsDefinitionControl : TextPropertyPage
    {
        public GridRowsDefinitionControl(IPropertiesDialog form, Project project) : base(form, project, "Rows")
        {
        }
    }
}
