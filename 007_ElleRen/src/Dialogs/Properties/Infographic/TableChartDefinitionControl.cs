/*
 * Edits a table chart's cell shape, start corner, column and row counts and X/Y offsets on a
 * properties page. Loading casts the model element to TableChart, keeps it in chart and copies its
 * values into the radio buttons and numeric fields through BindData. Saving reads the controls
 * back through the Get helpers and returns one CombinedCommand holding six set commands. The
 * concrete-element overloads either forward to the model element (LoadElement) or return null
 * (GetSaveCommand). Localization runs in the constructor right after InitializeComponent, because
 * the controls it relabels must already exist.
 */
using ElleRen.Core.Commands.Infographic;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Diagrams.Charts;
using TableChart = ElleRen.Core.DiagramItems.Infographic.TableChart;

namespace ElleRen.Dialogs.Properties.Infographic
{
    public partial class TableChartDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        /// <summary>
        /// Chart from the last load; only BindData reads it, while saving works on the element
        /// passed to GetSaveCommand.
        /// </summary>
        private TableChart chart;

        public string LocalizedFormName => "TableChartDefinition";

        public TableChartDefinitionControl(ItemPropertiesForm propertiesForm, Project project) : base(propertiesForm, project)
        {
            InitializeComponent();
            ApplyLocalization();
        }

        /// <summary>
        /// Gets this control's localizer from the shared Localizer instance, applies it to the
        /// control and its children, and returns it.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement element)
        {
            return LoadElement(element.ModelElement);
        }

        protected override bool LoadElement(IModelElement element)
        {
            // The cast throws InvalidCastException for anything that is not a TableChart;
            // otherwise the load always reports success.
            chart = (TableChart)element;

            BindData();
            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement element)
        {
            return null;
        }

        /// <summary>
        /// Every save writes all six properties, even unchanged ones, in this fixed order, wrapped
        /// in a single CombinedCommand named UpdateChart.
        /// </summary>
        public override Command GetSaveCommand(ref IModelElement element)
        {
            var c = (TableChart)element;

            List<Command> tableCommandList = new List<Command>();
            tableCommandList.Add(new SetTableChartCellShapeTypeCommand(c, GetSelectedCellShapeType()));
            tableCommandList.Add(new SetTableChartStartCornerCommand(c, GetSelectedStartCorner()));
            tableCommandList.Add(new SetTableChartHorizontalResolutionCommand(c, GetHorizontalResolutionValue()));
            tableCommandList.Add(new SetTableChartVerticalResolutionCommand(c, GetVerticalResolutionValue()));
            tableCommandList.Add(new SetTableChartXOffsetCommand(c, GetXOffsetValue()));
            tableCommandList.Add(new SetTableChartYOffsetCommand(c, GetYOffsetValue()));

            return new CombinedCommand("UpdateChart", tableCommandList);
        }

        private void BindData()
        {
            // Clearing all five first means a shape type matching none of the branches leaves
            // every button unchecked, so a later save falls back to Rectangle in
            // GetSelectedCellShapeType.
            rectangleRadioButton.Checked = false;
            roundedRectangleRadioButton.Checked = false;
            ellipseRadioButton.Checked = false;
            triangleRadioButton.Checked = false;
            hexagonRadioButton.Checked = false;
            if (chart.CellShapeType == ShapeType.Rectangle)
                rectangleRadioButton.Checked = true;
            else if (chart.CellShapeType == ShapeType.RoundedRectangle)
                roundedRectangleRadioButton.Checked = true;
            else if (chart.CellShapeType == ShapeType.Ellipse)
                ellipseRadioButton.Checked = true;
            else if (chart.CellShapeType == ShapeType.UpTriangle)
                triangleRadioButton.Checked = true;
            else if (chart.CellShapeType == ShapeType.Hexagon)
                hexagonRadioButton.Checked = true;

            // Same pattern as the shapes: a corner matching no branch leaves all four unchecked,
            // and saving then writes LeftTop.
            leftTopRadioButton.Checked = false;
            rightTopRadioButton.Checked = false;
            leftBottomRadioButton.Checked = false;
            rightBottomRadioButton.Checked = false;
            if (chart.StartCorner == StartCorner.LeftTop)
                leftTopRadioButton.Checked = true;
            else if (chart.StartCorner == StartCorner.RightTop)
                rightTopRadioButton.Checked = true;
            else if (chart.StartCorner == StartCorner.LeftBottom)
                leftBottomRadioButton.Checked = true;
            else if (chart.StartCorner == StartCorner.RightBottom)
                rightBottomRadioButton.Checked = true;

            // Columns map to HorizontalResolution and rows to VerticalResolution; the designer
            // caps both offset fields at a Maximum of 1000.
            columnsNumericUpDown.Value = chart.HorizontalResolution;
            rowsNumericUpDown.Value = chart.VerticalResolution;
            horizontalOffsetNumericUpDown.Value = chart.OffsetX;
            verticalOffsetNumericUpDown.Value = chart.OffsetY;
        }

        /// <summary>
        /// The decimal-to-int cast drops any fraction toward zero, e.g. 2.7 becomes 2; the three
        /// getters below do the same.
        /// </summary>
        private int GetYOffsetValue()
        {
            return (int)verticalOffsetNumericUpDown.Value;
        }

        private int GetXOffsetValue()
        {
            return (int)horizontalOffsetNumericUpDown.Value;
        }

        private int GetVerticalResolutionValue()
        {
            return (int)rowsNumericUpDown.Value;
        }

        private int GetHorizontalResolutionValue()
        {
            return (int)columnsNumericUpDown.Value;
        }

        private StartCorner GetSelectedStartCorner()
        {
            // The first checked button wins, tested in the order LeftTop, RightTop, LeftBottom,
            // RightBottom; with none checked the result is LeftTop.
            if (leftTopRadioButton.Checked)
                return StartCorner.LeftTop;
            else if (rightTopRadioButton.Checked)
                return StartCorner.RightTop;
            else if (leftBottomRadioButton.Checked)
                return StartCorner.LeftBottom;
            else if (rightBottomRadioButton.Checked)
                return StartCorner.RightBottom;
            else
                return StartCorner.LeftTop;
        }

        private ShapeType GetSelectedCellShapeType()
        {
            // The triangle button stands for ShapeType.UpTriangle, matching BindData; with no
            // button checked the result is Rectangle.
            if (rectangleRadioButton.Checked)
                return ShapeType.Rectangle;
            else if (roundedRectangleRadioButton.Checked)
                return ShapeType.RoundedRectangle;
            else if (ellipseRadioButton.Checked)
                return ShapeType.Ellipse;
            else if (triangleRadioButton.Checked)
                return ShapeType.UpTriangle;
            else if (hexagonRadioButton.Checked)
                return ShapeType.Hexagon;
            else
                return ShapeType.Rectangle;
        }

        private void TriangleRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
