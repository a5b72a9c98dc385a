/*
 * Edits an area chart model element through WinForms controls: loading copies the chart's
 * alignment, chart type, axis and grid flags, line offsets, stacked flag, point type and bar size
 * into the controls, and saving reads them back into one combined command. The constructor's order
 * matters because the point type combo items are built with the localizer. LoadElement stores the
 * chart and binds it, while GetSaveCommand builds its commands from the current control state for
 * whatever element it is given. The concrete diagram element overloads forward on load but return
 * null on save.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;

using ElleRen.Core.Commands.Infographic;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagrams.Charts;
using AreaChart = ElleRen.Core.DiagramItems.Infographic.AreaChart;

namespace ElleRen.Dialogs.Properties.Infographic
{
    /// <summary>
    /// Area chart properties control.
    /// </summary>
    public class AreaChartDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        /// <summary>
        /// Area chart being loaded.
        /// </summary>
        private AreaChart chart;

        /// <summary>
        /// Control localizer.
        /// </summary>
        private SpecializedLocalizer localizer;

        /// <summary>
        /// Localized form name.
        /// </summary>
        public string LocalizedFormName => "AreaChartDefinition";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Area chart properties control constructor.
        /// </summary>
        /// <param name="propertiesForm">Area chart properties form.</param>
        /// <param name="project">Management tree project.</param>
        public AreaChartDefinitionControl(ItemPropertiesForm propertiesForm, Project project)
            : base(propertiesForm, project)
        {
            // Must run first, since every later step reads or fills the controls created here.
            InitializeComponent();
            // The field is assigned before InitializePointTypeComboBox runs, because each
            // LocalizedComboItem there receives it; swapping the two calls would pass null.
            localizer = ApplyLocalization();
            InitializePointTypeComboBox();
        }

        /// <summary>
        /// Gets this control's localizer from the shared Localizer instance, applies it to the
        /// control, and returns it so the constructor can keep it for the combo items.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement element)
        {
            // Forwards to the model element overload, so both load paths end in the same cast and
            // BindData call.
            return LoadElement(element.ModelElement);
        }

        protected override bool LoadElement(IModelElement element)
        {
            // A direct cast, so an element that is not an AreaChart throws here rather than
            // returning false; the method reports true in every other case.
            chart = (AreaChart)element;
            BindData();

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement element)
        {
            // Only the model element overload produces a save command.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement element)
        {
            // This local shadows the field, so the commands target the element passed in, not
            // necessarily the one that was loaded.
            AreaChart chart = (AreaChart)element;

            // One command is added for every edited property, whether or not its value changed.
            List<Command> commands = new List<Command>();
            commands.Add(new SetAreaChartTypeCommand(chart, GetSelectedChartType()));
            commands.Add(new SetChartAlignmentCommand(chart, GetSelectedAlignment()));
            commands.Add(new SwitchStackedCommand(chart, IsStacked()));
            commands.Add(new SwitchXAxisCommand(chart, xAxisCheckBox.Checked));
            commands.Add(new SwitchYAxisCommand(chart, yAxisCheckBox.Checked));
            // Both grid line commands carry the flag and the offset together, so the offset is
            // saved even when the lines are switched off.
            commands.Add(new SetVerticalLinesCommand(chart,
                verticalLinesCheckBox.Checked, verticalOffsetNumericUpDown.Value));
            commands.Add(new SetHorizontalLinesCommand(chart,
                horizontalLinesCheckBox.Checked, horizontalOffsetNumericUpDown.Value));
            commands.Add(new SetAreaChartPointTypeCommand(chart, GetAreaChartPointType()));
            // The bar size control allows 0 to 1 with three decimal places and steps of 0.010.
            commands.Add(new SetBarSizeCommand(chart, barSizeNumericUpDown.Value));

            // Wrapping the list in one CombinedCommand named "UpdateChart" makes the whole save a
            // single command.
            return new CombinedCommand("UpdateChart", commands);
        }

        /// <summary>
        /// Binds data from chart to UI properties.
        /// </summary>
        private void BindData()
        {
            // When the stored value matches no button, none ends up checked and
            // GetSelectedAlignment saves Bottom.
            leftRadioButton.Checked = chart.Alignment == ChartAlignment.Left;
            rightRadioButton.Checked = chart.Alignment == ChartAlignment.Right;
            topRadioButton.Checked = chart.Alignment == ChartAlignment.Top;
            bottomRadioButton.Checked = chart.Alignment == ChartAlignment.Bottom;

            // As with alignment, a type that matches no button leaves none checked, and
            // GetSelectedChartType then saves Bar.
            areaRadioButton.Checked = chart.ChartType == AreaChartType.Area;
            areaAndLineRadioButton.Checked = chart.ChartType == AreaChartType.AreaLine;
            areaLineAndPointRadioButton.Checked = chart.ChartType == AreaChartType.AreaLinePoint;
            barRadioButton.Checked = chart.ChartType == AreaChartType.Bar;
            bar3dRadioButton.Checked = chart.ChartType == AreaChartType.Bar3d;
            funnelRadioButton.Checked = chart.ChartType == AreaChartType.Funnel;
            lineRadioButton.Checked = chart.ChartType == AreaChartType.Line;
            lineAndPointRadioButton.Checked = chart.ChartType == AreaChartType.LinePoint;
            pointRadioButton.Checked = chart.ChartType == AreaChartType.Point;
            spikeRadioButton.Checked = chart.ChartType == AreaChartType.Spike;

            xAxisCheckBox.Checked = chart.XAxis;
            yAxisCheckBox.Checked = chart.YAxis;
            verticalLinesCheckBox.Checked = chart.VerticalLines;
            horizontalLinesCheckBox.Checked = chart.HorizontalLines;
            // The offset controls have a maximum of 1000, set in InitializeComponent.
            verticalOffsetNumericUpDown.Value = chart.VerticalLinesOffset;
            horizontalOffsetNumericUpDown.Value = chart.HorizontalLinesOffset;
            isStackedCheckBox.Checked = chart.IsStacked;

            // Depends on the combo having already been filled by the constructor; there is nothing
            // to select before that.
            pointTypeComboBox.SetSelectedObjectItemValue(chart.PointType);
            // BarSize is converted to decimal for a control whose maximum is 1.
            barSizeNumericUpDown.Value = (decimal)chart.BarSize;
        }

        /// <summary>
        /// Finds whether entered STAKED flag is set.
        /// </summary>
        private bool IsStacked()
        {
            return isStackedCheckBox.Checked;
        }

        /// <summary>
        /// Finds selected chart type.
        /// </summary>
        private AreaChartType GetSelectedChartType()
        {
            // Buttons are checked in a fixed order and the first checked one wins; all ten share
            // chartTypeGroupBox, so normally only one is checked.
            if (areaRadioButton.Checked) return AreaChartType.Area;
            if (areaAndLineRadioButton.Checked) return AreaChartType.AreaLine;
            if (areaLineAndPointRadioButton.Checked) return AreaChartType.AreaLinePoint;
            if (barRadioButton.Checked) return AreaChartType.Bar;
            if (bar3dRadioButton.Checked) return AreaChartType.Bar3d;
            if (funnelRadioButton.Checked) return AreaChartType.Funnel;
            if (lineRadioButton.Checked) return AreaChartType.Line;
            if (lineAndPointRadioButton.Checked) return AreaChartType.LinePoint;
            if (pointRadioButton.Checked) return AreaChartType.Point;
            if (spikeRadioButton.Checked) return AreaChartType.Spike;

            // Bar is the result when no chart type button is checked.
            return AreaChartType.Bar;
        }

        /// <summary>
        /// Finds selected alignment.
        /// </summary>
        private ChartAlignment GetSelectedAlignment()
        {
            // The four alignment buttons share alignmentGroupBox, and Bottom is returned both when
            // it is checked and when none is.
            if (leftRadioButton.Checked) return ChartAlignment.Left;
            if (rightRadioButton.Checked) return ChartAlignment.Right;
            if (topRadioButton.Checked) return ChartAlignment.Top;
            if (bottomRadioButton.Checked) return ChartAlignment.Bottom;

            return ChartAlignment.Bottom;
        }

        /// <summary>
        /// Returns selected point type.
        /// </summary>
        private AreaChartPointType GetAreaChartPointType()
        {
            // The as cast yields null when nothing is selected or the item is not an
            // ObjectComboItem, and FilledCircle is used in that case.
            ObjectComboItem item = pointTypeComboBox.SelectedItem as ObjectComboItem;
            if (item == null)
                return AreaChartPointType.FilledCircle;

            // The unboxing cast relies on every item having an AreaChartPointType as its object,
            // which InitializePointTypeComboBox provides.
            return (AreaChartPointType)item.ObjectItem;
        }

        /// <summary>
        /// Initialized the point type combo box.
        /// </summary>
        private void InitializePointTypeComboBox()
        {
            // Clearing first keeps a second call from adding the eight items twice.
            pointTypeComboBox.Clear();

            // Each item pairs a localizer key for its display text with the enum value that
            // GetAreaChartPointType reads back.
            pointTypeComboBox.AddItem(new LocalizedComboItem(localizer, "FilledCircle", AreaChartPointType.FilledCircle));
            pointTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Circle", AreaChartPointType.Circle));
            pointTypeComboBox.AddItem(new LocalizedComboItem(localizer, "FilledSquare", AreaChartPointType.FilledSquare));
            pointTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Square", AreaChartPointType.Square));
            pointTypeComboBox.AddItem(new LocalizedComboItem(localizer, "FilledRoundedSquare", AreaChartPointType.FilledRoundedSquare));
            pointTypeComboBox.AddItem(new LocalizedComboItem(localizer, "RoundedSquare", AreaChartPointType.RoundedSquare));
            pointTypeComboBox.AddItem(new LocalizedComboItem(localizer, "FilledDiamond", AreaChartPointType.FilledDiamond));
            pointTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Diamond", AreaChartPointType.Diamond));
        }

        /// <summary>
        /// Clean up resources used.
        /// </summary>
        /// <param name="disposing">Whether or not currently disposing resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, then lets the base class
            // release the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes form components.
        /// </summary>
        private void InitializeComponent()
        {
            this.alignmentGroupBox = new GroupBox();
            this.bottomRadioButton = new RadioButton();
            this.topRadioButton = new RadioButton();
            this.rightRadioButton = new RadioButton();
            this.leftRadioButton = new RadioButton();
            this.chartTypeGroupBox = new GroupBox();
            this.bar3dRadioButton = new RadioButton();
            this.pointTypeComboBox = new ThemedComboBox();
            this.pointTypeLabel = new Label();
            this.areaLineAndPointRadioButton = new RadioButton();
            this.areaAndLineRadioButton = new RadioButton();
            this.lineAndPointRadioButton = new RadioButton();
            this.isStackedCheckBox = new CheckBox();
            this.funnelRadioButton = new RadioButton();
            this.areaRadioButton = new RadioButton();
            this.spikeRadioButton = new RadioButton();
            this.barRadioButton = new RadioButton();
            this.lineRadioButton = new RadioButton();
            this.pointRadioButton = new RadioButton();
            this.gridGroupBox = new GroupBox();
            this.verticalOffsetNumericUpDown = new ThemedNumericUpDown();
            this.verticalOffsetLabel = new Label();
            this.horizontalOffsetNumericUpDown = new ThemedNumericUpDown();
            this.horizontalOffsetLabel = new Label();
            this.verticalLinesCheckBox = new CheckBox();
            this.horizontalLinesCheckBox = new CheckBox();
            this.yAxisCheckBox = new CheckBox();
            this.xAxisCheckBox = new CheckBox();
            this.sizeGroupBox = new GroupBox();
            this.barSizeNumericUpDown = new ThemedNumericUpDown();
            this.barSizeLabel = new Label();
            this.alignmentGroupBox.SuspendLayout();
            this.chartTypeGroupBox.SuspendLayout();
            this.gridGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticalOffsetNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalOffsetNumericUpDown)).BeginInit();
            this.sizeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barSizeNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // alignmentGroupBox
            // 
            this.alignmentGroupBox.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.alignmentGroupBox.Controls.Add(this.bottomRadioButton);
            this.alignmentGroupBox.Controls.Add(this.topRadioButton);
            this.alignmentGroupBox.Controls.Add(this.rightRadioButton);
            this.alignmentGroupBox.Controls.Add(this.leftRadioButton);
            this.alignmentGroupBox.Location = new System.Drawing.Point(3, 3);
            this.alignmentGroupBox.Name = "alignmentGroupBox";
            this.alignmentGroupBox.Size = new System.Drawing.Size(345, 75);
            this.alignmentGroupBox.TabIndex = 0;
            this.alignmentGroupBox.TabStop = false;
            this.alignmentGroupBox.Text = "##Alignment";
            // 
            // bottomRadioButton
            // 
            this.bottomRadioButton.AutoSize = true;
            this.bottomRadioButton.Location = new System.Drawing.Point(129, 42);
            this.bottomRadioButton.Name = "bottomRadioButton";
            this.bottomRadioButton.Size = new System.Drawing.Size(72, 17);
            this.bottomRadioButton.TabIndex = 3;
            this.bottomRadioButton.TabStop = true;
            this.bottomRadioButton.Text = "##Bottom";
            this.bottomRadioButton.UseVisualStyleBackColor = true;
            // 
            // topRadioButton
            // 
            this.topRadioButton.AutoSize = true;
            this.topRadioButton.Location = new System.Drawing.Point(129, 19);
            this.topRadioButton.Name = "topRadioButton";
            this.topRadioButton.Size = new System.Drawing.Size(58, 17);
            this.topRadioButton.TabIndex = 2;
            this.topRadioButton.TabStop = true;
            this.topRadioButton.Text = "##Top";
            this.topRadioButton.UseVisualStyleBackColor = true;
            // 
            // rightRadioButton
            // 
            this.rightRadioButton.AutoSize = true;
            this.rightRadioButton.Location = new System.Drawing.Point(6, 42);
            this.rightRadioButton.Name = "rightRadioButton";
            this.rightRadioButton.Size = new System.Drawing.Size(64, 17);
            this.rightRadioButton.TabIndex = 1;
            this.rightRadioButton.TabStop = true;
            this.rightRadioButton.Text = "##Right";
            this.rightRadioButton.UseVisualStyleBackColor = true;
            // 
            // leftRadioButton
            // 
            this.leftRadioButton.AutoSize = true;
            this.leftRadioButton.Location = new System.Drawing.Point(6, 19);
            this.leftRadioButton.Name = "leftRadioButton";
            this.leftRadioButton.Size = new System.Drawing.Size(57, 17);
            this.leftRadioButton.TabIndex = 0;
            this.leftRadioButton.TabStop = true;
            this.leftRadioButton.Text = "##Left";
            this.leftRadioButton.UseVisualStyleBackColor = true;
            // 
            // chartTypeGroupBox
            // 
            this.chartTypeGroupBox.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.chartTypeGroupBox.Controls.Add(this.bar3dRadioButton);
            this.chartTypeGroupBox.Controls.Add(this.pointTypeComboBox);
            this.chartTypeGroupBox.Controls.Add(this.pointTypeLabel);
            this.chartTypeGroupBox.Controls.Add(this.areaLineAndPointRadioButton);
            this.chartTypeGroupBox.Controls.Add(this.areaAndLineRadioButton);
            this.chartTypeGroupBox.Controls.Add(this.lineAndPointRadioButton);
            this.chartTypeGroupBox.Controls.Add(this.isStackedCheckBox);
            this.chartTypeGroupBox.Controls.Add(this.funnelRadioButton);
            this.chartTypeGroupBox.Controls.Add(this.areaRadioButton);
            this.chartTypeGroupBox.Controls.Add(this.spikeRadioButton);
            this.chartTypeGroupBox.Controls.Add(this.barRadioButton);
            this.chartTypeGroupBox.Controls.Add(this.lineRadioButton);
            this.chartTypeGroupBox.Controls.Add(this.pointRadioButton);
            this.chartTypeGroupBox.Location = new System.Drawing.Point(3, 84);
            this.chartTypeGroupBox.Name = "chartTypeGroupBox";
            this.chartTypeGroupBox.Size = new System.Drawing.Size(345, 177);
            this.chartTypeGroupBox.TabIndex = 1;
            this.chartTypeGroupBox.TabStop = false;
            this.chartTypeGroupBox.Text = "##ChartType";
            // 
            // bar3dRadioButton
            // 
            this.bar3dRadioButton.AutoSize = true;
            this.bar3dRadioButton.Location = new System.Drawing.Point(263, 42);
            this.bar3dRadioButton.Name = "bar3dRadioButton";
            this.bar3dRadioButton.Size = new System.Drawing.Size(67, 17);
            this.bar3dRadioButton.TabIndex = 7;
            this.bar3dRadioButton.TabStop = true;
            this.bar3dRadioButton.Text = "##Bar3d";
            this.bar3dRadioButton.UseVisualStyleBackColor = true;
            // 
            // pointTypeComboBox
            // 
            this.pointTypeComboBox.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.pointTypeComboBox.DropDownKind = ComboBoxKind.Simple;
            this.pointTypeComboBox.Location = new System.Drawing.Point(129, 118);
            this.pointTypeComboBox.Name = "pointTypeComboBox";
            this.pointTypeComboBox.Size = new System.Drawing.Size(210, 21);
            this.pointTypeComboBox.TabIndex = 11;
            // 
            // pointTypeLabel
            // 
            this.pointTypeLabel.AutoSize = true;
            this.pointTypeLabel.Location = new System.Drawing.Point(6, 121);
            this.pointTypeLabel.Name = "pointTypeLabel";
            this.pointTypeLabel.Size = new System.Drawing.Size(69, 13);
            this.pointTypeLabel.TabIndex = 10;
            this.pointTypeLabel.Text = "##PointType";
            // 
            // areaLineAndPointRadioButton
            // 
            this.areaLineAndPointRadioButton.AutoSize = true;
            this.areaLineAndPointRadioButton.Location = new System.Drawing.Point(129, 65);
            this.areaLineAndPointRadioButton.Name = "areaLineAndPointRadioButton";
            this.areaLineAndPointRadioButton.Size = new System.Drawing.Size(124, 17);
            this.areaLineAndPointRadioButton.TabIndex = 5;
            this.areaLineAndPointRadioButton.TabStop = true;
            this.areaLineAndPointRadioButton.Text = "##AreaLineAndPoint";
            this.areaLineAndPointRadioButton.UseVisualStyleBackColor = true;
            // 
            // areaAndLineRadioButton
            // 
            this.areaAndLineRadioButton.AutoSize = true;
            this.areaAndLineRadioButton.Location = new System.Drawing.Point(129, 42);
            this.areaAndLineRadioButton.Name = "areaAndLineRadioButton";
            this.areaAndLineRadioButton.Size = new System.Drawing.Size(100, 17);
            this.areaAndLineRadioButton.TabIndex = 4;
            this.areaAndLineRadioButton.TabStop = true;
            this.areaAndLineRadioButton.Text = "##AreaAndLine";
            this.areaAndLineRadioButton.UseVisualStyleBackColor = true;
            // 
            // lineAndPointRadioButton
            // 
            this.lineAndPointRadioButton.AutoSize = true;
            this.lineAndPointRadioButton.Location = new System.Drawing.Point(6, 65);
            this.lineAndPointRadioButton.Name = "lineAndPointRadioButton";
            this.lineAndPointRadioButton.Size = new System.Drawing.Size(102, 17);
            this.lineAndPointRadioButton.TabIndex = 2;
            this.lineAndPointRadioButton.TabStop = true;
            this.lineAndPointRadioButton.Text = "##LineAndPoint";
            this.lineAndPointRadioButton.UseVisualStyleBackColor = true;
            // 
            // isStackedCheckBox
            // 
            this.isStackedCheckBox.AutoSize = true;
            this.isStackedCheckBox.Location = new System.Drawing.Point(6, 150);
            this.isStackedCheckBox.Name = "isStackedCheckBox";
            this.isStackedCheckBox.Size = new System.Drawing.Size(80, 17);
            this.isStackedCheckBox.TabIndex = 12;
            this.isStackedCheckBox.Text = "##Stacked";
            this.isStackedCheckBox.UseVisualStyleBackColor = true;
            // 
            // funnelRadioButton
            // 
            this.funnelRadioButton.AutoSize = true;
            this.funnelRadioButton.Location = new System.Drawing.Point(263, 88);
            this.funnelRadioButton.Name = "funnelRadioButton";
            this.funnelRadioButton.Size = new System.Drawing.Size(71, 17);
            this.funnelRadioButton.TabIndex = 9;
            this.funnelRadioButton.TabStop = true;
            this.funnelRadioButton.Text = "##Funnel";
            this.funnelRadioButton.UseVisualStyleBackColor = true;
            // 
            // areaRadioButton
            // 
            this.areaRadioButton.AutoSize = true;
            this.areaRadioButton.Location = new System.Drawing.Point(129, 19);
            this.areaRadioButton.Name = "areaRadioButton";
            this.areaRadioButton.Size = new System.Drawing.Size(61, 17);
            this.areaRadioButton.TabIndex = 3;
            this.areaRadioButton.TabStop = true;
            this.areaRadioButton.Text = "##Area";
            this.areaRadioButton.UseVisualStyleBackColor = true;
            // 
            // spikeRadioButton
            // 
            this.spikeRadioButton.AutoSize = true;
            this.spikeRadioButton.Location = new System.Drawing.Point(263, 65);
            this.spikeRadioButton.Name = "spikeRadioButton";
            this.spikeRadioButton.Size = new System.Drawing.Size(66, 17);
            this.spikeRadioButton.TabIndex = 8;
            this.spikeRadioButton.TabStop = true;
            this.spikeRadioButton.Text = "##Spike";
            this.spikeRadioButton.UseVisualStyleBackColor = true;
            // 
            // barRadioButton
            // 
            this.barRadioButton.AutoSize = true;
            this.barRadioButton.Location = new System.Drawing.Point(263, 19);
            this.barRadioButton.Name = "barRadioButton";
            this.barRadioButton.Size = new System.Drawing.Size(55, 17);
            this.barRadioButton.TabIndex = 6;
            this.barRadioButton.TabStop = true;
            this.barRadioButton.Text = "##Bar";
            this.barRadioButton.UseVisualStyleBackColor = true;
            // 
            // lineRadioButton
            // 
            this.lineRadioButton.AutoSize = true;
            this.lineRadioButton.Location = new System.Drawing.Point(6, 42);
            this.lineRadioButton.Name = "lineRadioButton";
            this.lineRadioButton.Size = new System.Drawing.Size(59, 17);
            this.lineRadioButton.TabIndex = 1;
            this.lineRadioButton.TabStop = true;
            this.lineRadioButton.Text = "##Line";
            this.lineRadioButton.UseVisualStyleBackColor = true;
            // 
            // pointRadioButton
            // 
            this.pointRadioButton.AutoSize = true;
            this.pointRadioButton.Location = new System.Drawing.Point(6, 19);
            this.pointRadioButton.Name = "pointRadioButton";
            this.pointRadioButton.Size = new System.Drawing.Size(63, 17);
            this.pointRadioButton.TabIndex = 0;
            this.pointRadioButton.TabStop = true;
            this.pointRadioButton.Text = "##Point";
            this.pointRadioButton.UseVisualStyleBackColor = true;
            // 
            // gridGroupBox
            // 
            this.gridGroupBox.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.gridGroupBox.Controls.Add(this.verticalOffsetNumericUpDown);
            this.gridGroupBox.Controls.Add(this.verticalOffsetLabel);
            this.gridGroupBox.Controls.Add(this.horizontalOffsetNumericUpDown);
            this.gridGroupBox.Controls.Add(this.horizontalOffsetLabel);
            this.gridGroupBox.Controls.Add(this.verticalLinesCheckBox);
            this.gridGroupBox.Controls.Add(this.horizontalLinesCheckBox);
            this.gridGroupBox.Controls.Add(this.yAxisCheckBox);
            this.gridGroupBox.Controls.Add(this.xAxisCheckBox);
            this.gridGroupBox.Location = new System.Drawing.Point(3, 267);
            this.gridGroupBox.Name = "gridGroupBox";
            this.gridGroupBox.Size = new System.Drawing.Size(345, 147);
            this.gridGroupBox.TabIndex = 2;
            this.gridGroupBox.TabStop = false;
            this.gridGroupBox.Text = "##Grid";
            // 
            // verticalOffsetNumericUpDown
            // 
            this.verticalOffsetNumericUpDown.Location = new System.Drawing.Point(129, 115);
            this.verticalOffsetNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.verticalOffsetNumericUpDown.Name = "verticalOffsetNumericUpDown";
            this.verticalOffsetNumericUpDown.Size = new System.Drawing.Size(85, 20);
            this.verticalOffsetNumericUpDown.TabIndex = 7;
            // 
            // verticalOffsetLabel
            // 
            this.verticalOffsetLabel.AutoSize = true;
            this.verticalOffsetLabel.Location = new System.Drawing.Point(35, 117);
            this.verticalOffsetLabel.Name = "verticalOffsetLabel";
            this.verticalOffsetLabel.Size = new System.Drawing.Size(49, 13);
            this.verticalOffsetLabel.TabIndex = 6;
            this.verticalOffsetLabel.Text = "##Offset";
            // 
            // horizontalOffsetNumericUpDown
            // 
            this.horizontalOffsetNumericUpDown.Location = new System.Drawing.Point(129, 65);
            this.horizontalOffsetNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.horizontalOffsetNumericUpDown.Name = "horizontalOffsetNumericUpDown";
            this.horizontalOffsetNumericUpDown.Size = new System.Drawing.Size(85, 20);
            this.horizontalOffsetNumericUpDown.TabIndex = 4;
            // 
            // horizontalOffsetLabel
            // 
            this.horizontalOffsetLabel.AutoSize = true;
            this.horizontalOffsetLabel.Location = new System.Drawing.Point(35, 67);
            this.horizontalOffsetLabel.Name = "horizontalOffsetLabel";
            this.horizontalOffsetLabel.Size = new System.Drawing.Size(49, 13);
            this.horizontalOffsetLabel.TabIndex = 3;
            this.horizontalOffsetLabel.Text = "##Offset";
            // 
            // verticalLinesCheckBox
            // 
            this.verticalLinesCheckBox.AutoSize = true;
            this.verticalLinesCheckBox.Location = new System.Drawing.Point(6, 92);
            this.verticalLinesCheckBox.Name = "verticalLinesCheckBox";
            this.verticalLinesCheckBox.Size = new System.Drawing.Size(100, 17);
            this.verticalLinesCheckBox.TabIndex = 5;
            this.verticalLinesCheckBox.Text = "##VerticalLines";
            this.verticalLinesCheckBox.UseVisualStyleBackColor = true;
            // 
            // horizontalLinesCheckBox
            // 
            this.horizontalLinesCheckBox.AutoSize = true;
            this.horizontalLinesCheckBox.Location = new System.Drawing.Point(6, 42);
            this.horizontalLinesCheckBox.Name = "horizontalLinesCheckBox";
            this.horizontalLinesCheckBox.Size = new System.Drawing.Size(112, 17);
            this.horizontalLinesCheckBox.TabIndex = 2;
            this.horizontalLinesCheckBox.Text = "##HorizontalLines";
            this.horizontalLinesCheckBox.UseVisualStyleBackColor = true;
            // 
            // yAxisCheckBox
            // 
            this.yAxisCheckBox.AutoSize = true;
            this.yAxisCheckBox.Location = new System.Drawing.Point(129, 19);
            this.yAxisCheckBox.Name = "yAxisCheckBox";
            this.yAxisCheckBox.Size = new System.Drawing.Size(66, 17);
            this.yAxisCheckBox.TabIndex = 1;
            this.yAxisCheckBox.Text = "##YAxis";
            this.yAxisCheckBox.UseVisualStyleBackColor = true;
            // 
            // xAxisCheckBox
            // 
            this.xAxisCheckBox.AutoSize = true;
            this.xAxisCheckBox.Location = new System.Drawing.Point(6, 19);
            this.xAxisCheckBox.Name = "xAxisCheckBox";
            this.xAxisCheckBox.Size = new System.Drawing.Size(66, 17);
            this.xAxisCheckBox.TabIndex = 0;
            this.xAxisCheckBox.Text = "##XAxis";
            this.xAxisCheckBox.UseVisualStyleBackColor = true;
            // 
            // sizeGroupBox
            // 
            this.sizeGroupBox.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.sizeGroupBox.Controls.Add(this.barSizeNumericUpDown);
            this.sizeGroupBox.Controls.Add(this.barSizeLabel);
            this.sizeGroupBox.Location = new System.Drawing.Point(3, 420);
            this.sizeGroupBox.Name = "sizeGroupBox";
            this.sizeGroupBox.Size = new System.Drawing.Size(345, 51);
            this.sizeGroupBox.TabIndex = 3;
            this.sizeGroupBox.TabStop = false;
            this.sizeGroupBox.Text = "##Sizing";
            // 
            // barSizeNumericUpDown
            // 
            this.barSizeNumericUpDown.DecimalPlaces = 3;
            this.barSizeNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 196608 });
            this.barSizeNumericUpDown.Location = new System.Drawing.Point(129, 19);
            this.barSizeNumericUpDown.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.barSizeNumericUpDown.Name = "barSizeNumericUpDown";
            this.barSizeNumericUpDown.Size = new System.Drawing.Size(85, 20);
            this.barSizeNumericUpDown.TabIndex = 1;
            // 
            // barSizeLabel
            // 
            this.barSizeLabel.AutoSize = true;
            this.barSizeLabel.Location = new System.Drawing.Point(6, 21);
            this.barSizeLabel.Name = "barSizeLabel";
            this.barSizeLabel.Size = new System.Drawing.Size(57, 13);
            this.barSizeLabel.TabIndex = 0;
            this.barSizeLabel.Text = "##BarSize";
            // 
            // AreaChartDefinitionControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.sizeGroupBox);
            this.Controls.Add(this.gridGroupBox);
            this.Controls.Add(this.alignmentGroupBox);
            this.Controls.Add(this.chartTypeGroupBox);
            this.Name = "AreaChartDefinitionControl";
            this.Size = new System.Drawing.Size(351, 474);
            this.alignmentGroupBox.ResumeLayout(false);
            this.alignmentGroupBox.PerformLayout();
            this.chartTypeGroupBox.ResumeLayout(false);
            this.chartTypeGroupBox.PerformLayout();
            this.gridGroupBox.ResumeLayout(false);
            this.gridGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticalOffsetNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalOffsetNumericUpDown)).EndInit();
            this.sizeGroupBox.ResumeLayout(false);
            this.sizeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barSizeNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer fields, all created and placed in InitializeComponent; a radio button's group
        /// box decides which other buttons it excludes.
        /// </summary>
        private GroupBox alignmentGroupBox;
        private RadioButton bottomRadioButton;
        private RadioButton topRadioButton;
        private RadioButton rightRadioButton;
        private RadioButton leftRadioButton;
        private GroupBox chartTypeGroupBox;
        private RadioButton spikeRadioButton;
        private RadioButton barRadioButton;
        private RadioButton lineRadioButton;
        private RadioButton pointRadioButton;
        private RadioButton areaRadioButton;
        private RadioButton funnelRadioButton;
        /// <summary>
        /// Shares chartTypeGroupBox with the chart type buttons, but as a check box it is
        /// independent of them.
        /// </summary>
        private CheckBox isStackedCheckBox;
        private GroupBox gridGroupBox;
        private CheckBox verticalLinesCheckBox;
        private CheckBox horizontalLinesCheckBox;
        private CheckBox yAxisCheckBox;
        private CheckBox xAxisCheckBox;
        private ThemedNumericUpDown verticalOffsetNumericUpDown;
        private Label verticalOffsetLabel;
        private ThemedNumericUpDown horizontalOffsetNumericUpDown;
        private Label horizontalOffsetLabel;
        private RadioButton lineAndPointRadioButton;
        private RadioButton areaAndLineRadioButton;
        private RadioButton areaLineAndPointRadioButton;
        private ThemedComboBox pointTypeComboBox;
        private Label pointTypeLabel;
        private GroupBox sizeGroupBox;
        private ThemedNumericUpDown barSizeNumericUpDown;
        private Label barSizeLabel;
        /// <summary>
        /// Lives in chartTypeGroupBox, so checking it clears the other nine chart type buttons.
        /// </summary>
        private RadioButton bar3dRadioButton;
    }
}
