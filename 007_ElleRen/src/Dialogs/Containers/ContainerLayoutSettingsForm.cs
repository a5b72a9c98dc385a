/*
 * A dialog for editing the layout of one or more diagram containers. The layout combo box lists
 * layout names, and each item's value is the layout's Type. That selected Type decides which group
 * boxes are shown and which setting commands are built. Initial values come only from the first
 * container's layout. After the dialog closes, the caller asks GetChangesCommand for one combined
 * command that applies the chosen type, its settings, padding and direction to every container in
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;
using FlowDirection = ElleRen.Core.DiagramItems.Layouts.FlowDirection;

namespace ElleRen.Dialogs.Containers;

/// <summary>
/// Form to set layout settings.
/// </summary>
public partial class ContainerLayoutSettingsForm : DialogForm
{

    /// <summary>
    /// First element of the list passed in, or null if the list is empty; it is the only source of
    /// the initial values shown.
    /// </summary>
    private ConcreteDiagramElementBase? container;
    /// <summary>
    /// Every container the resulting commands are applied to, including the first one.
    /// </summary>
    private List<ConcreteDiagramElementBase> containers;

    /// <summary>
    /// Stored from ApplyLocalization so the combo box can translate its item names.
    /// </summary>
    private SpecializedLocalizer? localizer = null;

    /// <summary>
    /// Initializes a new instance of the <see cref="ContainerLayoutSettingsForm"/> class.
    /// </summary>
    /// <param name="containers">Containers for which to edit the properties.</param>
    public ContainerLayoutSettingsForm(List<ConcreteDiagramElementBase> containers)
    {
        InitializeComponent();

        InitializeScalingAndTheme();

        // FirstOrDefault gives null for an empty list, and BindData then falls back to selecting
        // SimpleLayout.
        container = containers.FirstOrDefault();
        this.containers = containers;

        // Must run before BindData, because setting SelectedValue only finds a match once the
        // combo box holds the layout types.
        InitializeLayoutTypes();

        BindData();
        // Shows only the group boxes for the bound layout type and resizes the form to fit them.
        UpdateGroupBoxes();
    }

    public override string LocalizedFormName
    {
        get { return "ContainerLayoutSettingsForm"; }
    }

    public override SpecializedLocalizer ApplyLocalization()
    {
        // Kept in a field as well as returned, and passed on to the combo box so its layout names
        // get localized too.
        localizer = base.ApplyLocalization();

        layoutThemedComboBox!.Localizer = localizer;

        return localizer;
    }

    private void InitializeLayoutTypes()
    {
        // Each entry pairs a display key with a layout Type. The Type becomes the item's value,
        // which GetSelectedContainerLayoutType reads back later.
        foreach (var containerLayoutType in ContainerLayout.GetAllLayouts())
        {            
            string layoutName = containerLayoutType.Key;
            Type layoutType = containerLayoutType.Value;


            layoutThemedComboBox!.AddItem(new GarreTix.Controls.EnhancedList.EnhancedListItem(layoutName, false, layoutType));
        }
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);

        // Visibility and height are recalculated again once the form is on screen. The centering
        // that follows then uses the final height.
        UpdateGroupBoxes();

        // Center the form within its parent after being shown.
        CenterToParent();
    }

    /// <summary>
    /// Gets the container layout.
    /// </summary>
    public ContainerLayout? ContainerLayout => container?.ContainerLayout;

    /// <summary>
    /// Binds the data.
    /// </summary>
    private void BindData()
    {
        // Only the first container's layout is read. Other containers in the list are not
        // consulted, so they receive whatever values the dialog shows.
        if (ContainerLayout != null)
        {
            layoutThemedComboBox!.SelectedValue = ContainerLayout.GetType();

            //Binding ContainerLayout
            if (ContainerLayout is StackLayout stackLayout)
            {
                // The numeric boxes allow only whole values from 0 to 1000.
                offsetNumericUpDown!.Value = stackLayout.Offset;

                autoWidthOrHeightCheckBox!.Checked = stackLayout.AdjustElementSizes;
                fitElementsCheckBox!.Checked = stackLayout.FitAllElements;
            }
            else if (ContainerLayout is FlowLayout flowLayout)
            {
                flowOffsetNumericUpDown!.Value = flowLayout.Offset;
                lineOffsetNumericUpDown!.Value = flowLayout.LineOffset;
            }
            else if (ContainerLayout is TableLayout tableLayout)
            {
                verticalOffsetNumericUpDown!.Value = tableLayout.VerticalOffset;
                horizontalOffsetNumericUpDown!.Value = tableLayout.HorizontalOffset;

                fitElementsToCellsCheckBox!.Checked = tableLayout.Stretch;
                autoColumnsCheckBox!.Checked = tableLayout.AutoColumns;
                autoRowsCheckBox!.Checked = tableLayout.AutoRows;
                
                rowsNumericUpDown!.Value = tableLayout.Rows;
                columnsNumericUpDown!.Value = tableLayout.Columns;
            }
            else if (ContainerLayout is GridLayout gridLayout)
            {
                verticalOffsetNumericUpDown!.Value = gridLayout.VerticalOffset;
                horizontalOffsetNumericUpDown!.Value = gridLayout.HorizontalOffset;
                fitElementsToCellsCheckBox!.Checked = gridLayout.Stretch;
                rowsNumericUpDown!.Value = gridLayout.Rows;
                columnsNumericUpDown!.Value = gridLayout.Columns;
                allowMultiCellContentCheckBox!.Checked = gridLayout.AllowMultiCellContent;
            }
            else if (ContainerLayout is PyramidLayout pyramidLayout)
            {
                overlappedCheckBox!.Checked = pyramidLayout.OverlapElements;
            }
            else if (ContainerLayout is TreeLayout treeLayout)
            {
                levelOffsetNumericUpDown!.Value = treeLayout.LevelOffset;
                siblingOffsetNumericUpDown!.Value = treeLayout.SiblingOffset;
                // The tree's branch level doubles as an on/off flag: 0 means no perpendicular
                // branches. GetChangesCommand writes 0 back when this box is unchecked, so the
                // pair round-trips. For example, a level of 2 checks the box and shows 2.
                perpendicularBranchesCheckBox!.Checked = treeLayout.PerpendicularBranchFromLevel > 0;
                perpendicularBranchesLevelNumericUpDown!.Value = treeLayout.PerpendicularBranchFromLevel;
                perpendicularBranchOffsetNumericUpDown!.Value = treeLayout.PerpendicularBranchOffset;
            }
            
            // Checked independently of the concrete-type chain above, so any layout type that
            // implements the interface gets its direction radio buttons set. Exactly one of the
            // four matches a given direction value.
            if (ContainerLayout  is IDirectionalLayout directionalLayout)
            {
                leftToRightRadioButton!.Checked = (directionalLayout.Direction == FlowDirection.LeftToRight);
                rightToLeftRadioButton!.Checked = (directionalLayout.Direction == FlowDirection.RightToLeft);
                topToBottomRadioButton!.Checked = (directionalLayout.Direction == FlowDirection.TopToBottom);
                bottomToTopRadioButton!.Checked = (directionalLayout.Direction == FlowDirection.BottomToTop);
            }

            // The three direction pairs are always set as complements, so exactly one button in
            // each pair ends up checked.
            if (ContainerLayout is IDirectionalFlowLayout directionalFlowLayout)
            {
                flowHorizontalRadioButton!.Checked = !directionalFlowLayout.IsVertical;
                flowVerticalRadioButton!.Checked = directionalFlowLayout.IsVertical;
                flowLeftToRightRadioButton!.Checked = !directionalFlowLayout.IsRightToLeft;
                flowRightToLeftRadioButton!.Checked = directionalFlowLayout.IsRightToLeft;
                flowTopToBottomRadioButton!.Checked = !directionalFlowLayout.IsBottomToTop;
                flowBottomToTopRadioButton!.Checked = directionalFlowLayout.IsBottomToTop;
                alternateFlowDirectionCheckBox!.Checked = directionalFlowLayout.AlternateFlowDirection;
            }

            //Binding Padding
            allPaddingNumericUpDown!.Value = ContainerLayout.Padding.All;
            // The individual sides are set after All. Copying from All happens only while that box
            // has focus, so during binding the sides keep their own values.
            leftPaddingNumericUpDown!.Value = ContainerLayout.Padding.Left;
            rightPaddingNumericUpDown!.Value = ContainerLayout.Padding.Right;
            topPaddingNumericUpDown!.Value = ContainerLayout.Padding.Top;
            bottomPaddingNumericUpDown!.Value = ContainerLayout.Padding.Bottom;
        }
        else
        {
            // A container without a layout is shown as having the simple layout selected.
            layoutThemedComboBox!.SelectedValue = typeof(SimpleLayout);
        }
    }

    /// <summary>
    /// Handles the Load event of the <see cref="ContainerLayoutSettingsForm"/> control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void ContainerLayoutSettingsForm_Load(object sender, EventArgs e)
    {   
    }

    private void UpdateAllPaddings()
    {
        // The focus test means only the user editing the All box spreads its value to the four
        // sides. Programmatic assignments, such as those in BindData, leave the sides alone. For
        // example, typing 5 into the focused All box sets left, right, top and bottom to 5.
        if (allPaddingNumericUpDown!.IsFocused)
        {
            leftPaddingNumericUpDown!.Value = allPaddingNumericUpDown.Value;
            rightPaddingNumericUpDown!.Value = allPaddingNumericUpDown.Value;
            topPaddingNumericUpDown!.Value = allPaddingNumericUpDown.Value;
            bottomPaddingNumericUpDown!.Value = allPaddingNumericUpDown.Value;
        }
    }

    /// <summary>
    /// Handles the TextChanged event of the allPaddingNumericUpDown control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void AllPaddingNumericUpDown_TextChanged(object sender, EventArgs e)
    {
        // Hooked to TextChanged as well as ValueChanged, so the sides follow while the user is
        // still typing.
        UpdateAllPaddings();
    }

    /// <summary>
    /// Handles the ValueChanged event of the allPaddingNumericUpDown control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void AllPaddingNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
        UpdateAllPaddings();
    }

    private void AutoColumnsCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        // Both auto checkboxes share this handler, so it recomputes both enabled states regardless
        // of which one raised the event. An auto count disables its manual number box.
        columnsNumericUpDown!.Enabled = !autoColumnsCheckBox!.Checked;

        rowsNumericUpDown!.Enabled = !autoRowsCheckBox!.Checked;
    }

    private void SimpleRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        UpdateGroupBoxes();
    }

    private void UpdateGroupBoxes()
    {
        // A null type, meaning nothing is selected, fails every equality test below and hides all
        // type-specific boxes.
        Type? selectedContainerLayoutType = GetSelectedContainerLayoutType();

        directionGroupBox!.Visible = selectedContainerLayoutType == typeof(StackLayout) || selectedContainerLayoutType == typeof(FlowLayout);

        stackLayoutGroupBox!.Visible = (selectedContainerLayoutType == typeof(StackLayout));
        flowLayoutGroupBox!.Visible = (selectedContainerLayoutType == typeof(FlowLayout));

        // Table and Grid share one group box. The auto-columns and auto-rows boxes appear only for
        // Table, and the multi-cell box appears only for Grid.
        tableLayoutGroupBox!.Visible = (selectedContainerLayoutType == typeof(TableLayout) || selectedContainerLayoutType == typeof(GridLayout));

        autoColumnsCheckBox!.Visible = (selectedContainerLayoutType == typeof(TableLayout));
        autoRowsCheckBox!.Visible = (selectedContainerLayoutType == typeof(TableLayout));

        allowMultiCellContentCheckBox!.Visible = (selectedContainerLayoutType == typeof(GridLayout));

        pyramidGroupBox!.Visible = (selectedContainerLayoutType == typeof(PyramidLayout));
        treeGroupBox!.Visible = (selectedContainerLayoutType == typeof(TreeLayout));


        // Shown for any layout type implementing the directional-flow interface, not just
        // FlowLayout; the null check keeps IsAssignableFrom away from a null type.
        flowDirectionsGroupBox!.Visible = (selectedContainerLayoutType != null && typeof(IDirectionalFlowLayout).IsAssignableFrom(selectedContainerLayoutType));

        GroupBox[] groupBoxes = [typeGroupBox!, paddingGroupBox!, directionGroupBox!, stackLayoutGroupBox!, flowLayoutGroupBox!, tableLayoutGroupBox!, flowDirectionsGroupBox!, pyramidGroupBox!, treeGroupBox!];

        // The distance from the OK button's bottom to the form's outer bottom edge, including the
        // window frame, is preserved across the resize.
        int diff = Height - okButton!.Bottom;

        // The group boxes are docked to the top, so hidden ones take no space. The lowest visible
        // bottom therefore marks where the stacked content ends.
        var lowerMostVisibleGroupBox = groupBoxes
            .Where(x => x.Visible)
            .OrderByDescending(x => x.Bottom)
            .FirstOrDefault();
        if (lowerMostVisibleGroupBox == null) return;
            
        int lowerMostVisibleGroupBoxBottom = lowerMostVisibleGroupBox.Bottom;

        // The form height leaves one button height of gap above the bottom-anchored OK button. For
        // example, with a lowest bottom of 312, button height 23 and diff 34, the height is 392.
        // The button bottom then sits at 358 and its top at 335.
        Height = lowerMostVisibleGroupBoxBottom + okButton.Height * 2 + diff;

        // Lets the scaler record the new size, if one is present.
        Scaler?.UpdateSnapshot();
    }

    private void StackRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        UpdateGroupBoxes();
    }

    private void FlowRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        UpdateGroupBoxes();
    }

    private void TableRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        UpdateGroupBoxes();
    }

    /// <summary>
    /// Gets the command applying the changed layout settings.
    /// </summary>
    /// <returns>Combined command.</returns>
    public GarreTix.Common.Commands.Command GetChangesCommand()
    {
        List<GarreTix.Common.Commands.Command> commands = [];

        // Changing the layout type is always the first command in the list. It is identified by
        // the name derived from the selected Type.
        commands.Add(new SetContainerLayoutTypeCommand(containers, GetSelectedContainerLayout()));

        // Only the settings for the selected type are turned into commands. Values in hidden group
        // boxes are ignored.
        Type? selectedContainerLayoutType = GetSelectedContainerLayoutType();
        if (selectedContainerLayoutType == typeof(StackLayout))
        {
            commands.Add(new SetContainerStackLayoutCommand(containers, (int)offsetNumericUpDown!.Value, autoWidthOrHeightCheckBox!.Checked, fitElementsCheckBox!.Checked));
        }
        else if (selectedContainerLayoutType == typeof(FlowLayout))
        {
            commands.Add(new SetContainerFlowLayoutCommand(containers, (int)flowOffsetNumericUpDown!.Value, (int)lineOffsetNumericUpDown!.Value));
        }
        else if (selectedContainerLayoutType == typeof(TableLayout))
        {
            commands.Add(new SetContainerTableLayoutCommand(containers, (int)horizontalOffsetNumericUpDown!.Value, (int)verticalOffsetNumericUpDown!.Value, (int)columnsNumericUpDown!.Value, (int)rowsNumericUpDown!.Value,
                autoColumnsCheckBox!.Checked, autoRowsCheckBox!.Checked, fitElementsToCellsCheckBox!.Checked));
        }
        else if (selectedContainerLayoutType == typeof(GridLayout))
        {
            commands.Add(new SetContainerGridLayoutCommand(containers, (int)horizontalOffsetNumericUpDown!.Value, (int)verticalOffsetNumericUpDown!.Value, (int)columnsNumericUpDown!.Value, (int)rowsNumericUpDown!.Value,
                fitElementsToCellsCheckBox!.Checked, allowMultiCellContentCheckBox!.Checked));
        }
        else if (selectedContainerLayoutType == typeof(PyramidLayout))
        {
            commands.Add(new SetOverlappedElementsPyramidLayoutCommand(containers, overlappedCheckBox!.Checked));
        }
        else if (selectedContainerLayoutType == typeof(TreeLayout))
        {
            // When perpendicular branches are unchecked, level 0 is sent whatever the number box
            // shows. This matches the > 0 test in BindData.
            commands.Add(new SetContainerTreeLayoutCommand(containers, (int)levelOffsetNumericUpDown!.Value, (int)siblingOffsetNumericUpDown!.Value, perpendicularBranchesCheckBox!.Checked ? (int)perpendicularBranchesLevelNumericUpDown!.Value : 0, (int)perpendicularBranchOffsetNumericUpDown!.Value));
        }


        // IsAssignableFrom returns false for a null type, so no flow-direction commands are added
        // when nothing is selected.
        if (typeof(IDirectionalFlowLayout).IsAssignableFrom(selectedContainerLayoutType!))
        {
            bool isVertical = flowVerticalRadioButton!.Checked;
            bool isRightToLeft = flowRightToLeftRadioButton!.Checked;
            bool isBottomToTop = flowBottomToTopRadioButton!.Checked;
            bool alternateFlowDirection = alternateFlowDirectionCheckBox!.Checked;

            commands.Add(new SetVerticalContainerFlowLayoutCommand(containers, isVertical));
            commands.Add(new SetRightToLeftContainerFlowLayoutCommand(containers, isRightToLeft));
            commands.Add(new SetBottomToTopContainerFlowLayoutCommand(containers, isBottomToTop));
            commands.Add(new SetAlternatingDirectionContainerFlowLayoutCommand(containers, alternateFlowDirection));
        }

        // Padding is applied for every layout type, including the simple layout.
        commands.Add(new SetContainerLayoutPaddingCommand(containers, GetSetPadding()));

        // Directions are taken from the four radio buttons and apply to any layout implementing
        // the directional interface.
        if (selectedContainerLayoutType != null && typeof(IDirectionalLayout).IsAssignableFrom(selectedContainerLayoutType))
        {
            commands.Add(new SetContainerLayoutDirectionCommand(containers, GetSelectedDirection()));
        }

        // All commands are wrapped under one name, in the order they were added.
        return new GarreTix.Common.Commands.CombinedCommand("ChangeLayout", commands);
    }

    /// <summary>
    /// Gets the set padding.
    /// </summary>
    /// <returns>Padding.</returns>
    private Padding GetSetPadding()
    {
        // Only the four side boxes are read; the All box affects padding only through the values
        // it copied into them. The Padding constructor takes the sides in the order left, top,
        // right, bottom.
        return new Padding((int)leftPaddingNumericUpDown!.Value, (int)topPaddingNumericUpDown!.Value, (int)rightPaddingNumericUpDown!.Value, (int)bottomPaddingNumericUpDown!.Value);
    }

    /// <summary>
    /// Gets the selected direction.
    /// </summary>
    /// <returns>FlowDirection.</returns>
    /// <exception cref="System.NotSupportedException"></exception>
    private FlowDirection GetSelectedDirection()
    {
        // The first checked button wins. If none of the four is checked, NotSupportedException is
        // thrown.
        if (leftToRightRadioButton!.Checked) return FlowDirection.LeftToRight;
        if (rightToLeftRadioButton!.Checked) return FlowDirection.RightToLeft;
        if (topToBottomRadioButton!.Checked) return FlowDirection.TopToBottom;
        if (bottomToTopRadioButton!.Checked) return FlowDirection.BottomToTop;
        throw new NotSupportedException();
    }

    /// <summary>
    /// Gets the proper container layout.
    /// </summary>
    /// <returns>String.</returns>
    private string GetSelectedContainerLayout()
    {
        var type = layoutThemedComboBox!.SelectedValue as Type;
        // The selected Type is mapped back to the name format used by the layout-type command; it
        // may be null when nothing is selected.
        return ContainerLayout.GetLayoutName(type);
    }

    private Type? GetSelectedContainerLayoutType()
    {
        return layoutThemedComboBox!.SelectedValue as Type;
    }

    private void AllLabel_TextChanged(object sender, EventArgs e)
    {

    }

    private void OkButton_Click(object sender, EventArgs e)
    {

    }

    private void LayoutThemedComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Selecting another layout type immediately re-evaluates which group boxes are visible and
        // resizes the form.
        UpdateGroupBoxes();
    }

    private void FlowOffsetNumericUpDown_ValueChanged(object sender, EventArgs e)
    {

    }

    private void AlternateFlowDirectionCheckBox_CheckedChanged(object sender, EventArgs e)
    {

    }
}
