/*
 * Shows a circular chart's type in a drop-down and turns the choice into a command. LoadElement
 * selects the chart's current type. Any change of selection reports to the page base through
 * FieldValueChanged. When asked, GetSaveCommand builds a SetCircularChartTypeCommand from the
 * selected entry.
 */
using System;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.Infographic;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Infographic
{
    /// <summary>
    /// Property page of a circular chart: its kind (pie, donut, semicircle, arc or arrowed cycle).
    /// </summary>
    public class CircularChartDefinitionControl : PropertiesEditorPage
    {
        private readonly ComboBox chartTypeComboBox = new ComboBox { Name = "chartTypeComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(100, 3), Width = 200 };

        public CircularChartDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            // Every value of the CircularChartType enum is listed, boxed as object, so that
            // assigning the chart's ChartType to SelectedItem finds the equal entry.
            chartTypeComboBox.Items.AddRange(Array.ConvertAll((CircularChartType[])Enum.GetValues(typeof(CircularChartType)), x => (object)x));
            chartTypeComboBox.SelectedIndexChanged += (sender, e) => FieldValueChanged();
            Controls.Add(new Label { Name = "chartTypeLabel", Text = "Chart type:", AutoSize = true, Location = new System.Drawing.Point(3, 6) });
            Controls.Add(chartTypeComboBox);
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // An element that is not a circular chart is refused with false, and the list is left
            // as it was.
            if (item is not CircularChart chart) return false;
            chartTypeComboBox.SelectedItem = chart.ChartType;
            return true;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // No command is made when the element is not a circular chart or nothing is selected;
            // otherwise the command is built even when the type is unchanged.
            return item is CircularChart chart && chartTypeComboBox.SelectedItem is CircularChartType type ? new SetCircularChartTypeCommand(chart, type) : null;
        }
    }
}
