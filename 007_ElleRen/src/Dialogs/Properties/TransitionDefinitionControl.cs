/*
 * Properties-editor page that edits the list of trigger strings on a UML transition. Loading
 * appends one grid row per trigger, with null in the first column and the trigger text in the
 * second. The user can type a trigger and press Add, edit cells in place, or remove the selected
 * row. Each of these changes calls FieldValueChanged. On save, GetTriggers reads the grid rows
 * back into a list, and the model-element overload wraps that list in a
 * SetTransitionTriggersCommand. The constructor order matters: controls are created first, then
 * localized, and only then are the grid columns rebuilt with a localized header.
 */
namespace ElleRen.Dialogs.Properties
{
	#region Using directives

	using System;
	using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using GarreTix;
    using GarreTix.Common.Commands;
    using GarreTix.Controls.FastGrid;
    using GarreTix.Localization;

    using ElleRen.Controls;
    using ElleRen.Core;
    using ElleRen.Core.Commands.PropertiesCommands;
    using ElleRen.Core.DiagramItems.Uml;
    using ElleRen.Core.Projecting;
    using ElleRen.Core.DiagramItems.UmlObjects;

    #endregion

    public class TransitionDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        #region Declarations
        /// <summary>
        /// Holds the editable trigger column that InitializeGrid creates. GetTriggers reads cells
        /// through this reference, so InitializeGrid must run before any save.
        /// </summary>
        private GridColumn nameColumn;
        private IContainer components;
        private TextBox triggerTextBox;
        private Label preconditionLabel;
        private FastGrid triggersGrid;
        private Button addTriggerButton;
        private Button removeTriggerButton;
        #endregion

        #region Construction - Destruction

        public TransitionDefinitionControl (IPropertiesDialog form, Project project)
            : base (form, project)
        {
            InitializeComponent();
            ApplyLocalization();
            // Runs last because it needs triggersGrid from InitializeComponent and replaces
            // whatever columns that grid was given there.
            InitializeGrid();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the control and optionally 
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Implementation
        private void InitializeGrid ()
        {
            SpecializedLocalizer sl = Localizer.Instance.GetControlLocalizer(this);
            // Setting the grid to all-editable lets users change a trigger directly in its cell.
            triggersGrid.EditStyle = EditStyle.AllEditable;

            // Removing all columns first leaves exactly two: index 0 is the blank 25-wide column
            // and index 1 is the trigger column.
            triggersGrid.ClearColumns();

            // Rows always store null in this blank column, both when loading and when adding a
            // trigger.
            triggersGrid.AddColumn("", "", 25);
            // The header text comes from the localizer key "TriggerHeader", while "Trigger" is the
            // column's own name.
            nameColumn = new GridColumn(triggersGrid.Data, "Trigger", sl.Get("TriggerHeader", true));
            nameColumn.IsEditable = true;
            triggersGrid.AddColumn(nameColumn);
        }
        private void postConditionTextBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        /// <summary>
        /// Delegates to the model-element overload, so a diagram element loads exactly like its
        /// model element.
        /// </summary>
        protected override bool LoadElement (IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException for any item that is not a UmlTransition.
        /// Rows are appended after existing ones, and the method returns true in every case.
        /// </summary>
        protected override bool LoadElement (IModelElement item)
        {
            foreach (String s in ((UmlTransition)item).Triggers)
            {
                triggersGrid.AddRow(new object[] { null, s });
            }

            return true;
        }
        /// <summary>
        /// Returning null means nothing is saved for the diagram element; trigger changes are saved
        /// only through the model-element overload.
        /// </summary>
        public override Command GetSaveCommand (ref IConcreteDiagramElement item)
        {
            return null;
        }

        /// <summary>
        /// Builds a command from the current grid contents without applying it, using the same
        /// UmlTransition cast as loading.
        /// </summary>
        public override Command GetSaveCommand (ref IModelElement item)
        {
            return new SetTransitionTriggersCommand ((UmlTransition) item, GetTriggers());
        }

        /// <summary>
        /// Starts at index 1, skipping row 0 (the grid has FixedRows = 1). For example, a header
        /// plus three triggers gives Rows.Count 4, so i runs 1..3 and three strings are returned.
        /// Any non-string cell value becomes null through the "as" cast.
        /// </summary>
        private List<String> GetTriggers()
        {
            List<String> triggers = new List<String>(triggersGrid.Data.Rows.Count);

            for (Int32 i = 1; i < triggersGrid.Data.Rows.Count; ++i)
            {
                triggers.Add(triggersGrid.Data.GetCell(nameColumn, i).Value as String);
            }
            return triggers;
        }
        #endregion

        #region ILocalizable Members

        /// <summary>
        /// Looks up this control's localizer, applies it to the control's texts, and returns it to
        /// the caller.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization ()
        {
            SpecializedLocalizer sl = Localizer.Instance.GetControlLocalizer (this);
            sl.AutoLocalizeControl (this);
            return sl;
        }

        /// <summary>
        /// Always returns the fixed name "TransitionDefinition".
        /// </summary>
        public String LocalizedFormName
        {
            get
            {
                return "TransitionDefinition";
            }
        }
        #endregion

        /// <summary>
        /// The text is not checked, so an empty text box adds an empty trigger row. Afterwards the
        /// box is cleared and refocused, ready for the next entry.
        /// </summary>
        private void addTriggerButton_Click (object sender, EventArgs e)
        {
            triggersGrid.AddRow(new object[] { null, triggerTextBox.Text });
            triggerTextBox.Text = "";
            triggerTextBox.Focus();
        }

        /// <summary>
        /// Multi-select is off and AllowDeleteRow is false, so this button is the grid's only way
        /// to remove rows.
        /// </summary>
        private void removeTriggerButton_Click (object sender, EventArgs e)
        {
            triggersGrid.RemoveSelectedRows();
        }

        /// <summary>
        /// Typing in the box marks the page as changed even before Add is pressed.
        /// </summary>
        private void triggerTextBox_TextChanged (object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        /// <summary>
        /// Fires for grid edits, so in-place edits to a trigger cell also mark the page as changed.
        /// </summary>
        private void triggersGrid_DataChanged (object sender, EventArgs e)
        {
            FieldValueChanged ();
        }

        #region Component Designer generated code

        /// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            triggerTextBox = new System.Windows.Forms.TextBox();
            preconditionLabel = new System.Windows.Forms.Label();
            addTriggerButton = new System.Windows.Forms.Button();
            removeTriggerButton = new System.Windows.Forms.Button();
            triggersGrid = new GarreTix.Controls.FastGrid.FastGrid();
            SuspendLayout();
            // 
            // triggerTextBox
            // 
            triggerTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            triggerTextBox.Location = new System.Drawing.Point(3, 22);
            triggerTextBox.Name = "triggerTextBox";
            triggerTextBox.Size = new System.Drawing.Size(333, 20);
            triggerTextBox.TabIndex = 15;
            // Wires typing in the box to the change notification.
            triggerTextBox.TextChanged += new System.EventHandler(triggerTextBox_TextChanged);
            // 
            // preconditionLabel
            // 
            preconditionLabel.AutoSize = true;
            preconditionLabel.Location = new System.Drawing.Point(3, 6);
            preconditionLabel.Name = "preconditionLabel";
            preconditionLabel.Size = new System.Drawing.Size(54, 13);
            preconditionLabel.TabIndex = 14;
            preconditionLabel.Text = "##Trigger";
            // 
            // addTriggerButton
            // 
            addTriggerButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            addTriggerButton.Location = new System.Drawing.Point(342, 19);
            addTriggerButton.Name = "addTriggerButton";
            addTriggerButton.Size = new System.Drawing.Size(75, 23);
            addTriggerButton.TabIndex = 21;
            addTriggerButton.Text = "##AddTrigger";
            addTriggerButton.UseVisualStyleBackColor = true;
            addTriggerButton.Click += new System.EventHandler(addTriggerButton_Click);
            // 
            // removeTriggerButton
            // 
            removeTriggerButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            removeTriggerButton.Location = new System.Drawing.Point(342, 195);
            removeTriggerButton.Name = "removeTriggerButton";
            removeTriggerButton.Size = new System.Drawing.Size(75, 23);
            removeTriggerButton.TabIndex = 22;
            removeTriggerButton.Text = "##RemoveTrigger";
            removeTriggerButton.UseVisualStyleBackColor = true;
            removeTriggerButton.Click += new System.EventHandler(removeTriggerButton_Click);
            // 
            // triggersGrid
            // 
            triggersGrid.AllowAddNewRow = false;
            triggersGrid.AllowColumnDrag = false;
            // Row deletion inside the grid itself is turned off, leaving removal to
            // removeTriggerButton.
            triggersGrid.AllowDeleteRow = false;
            triggersGrid.AllowEditing = true;
            triggersGrid.AllowMultiSelect = false;
            triggersGrid.AllowRowDrag = false;
            triggersGrid.AllowRowResizing = false;
            triggersGrid.AllowSort = true;
            triggersGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            triggersGrid.BackColor = System.Drawing.SystemColors.Window;
            triggersGrid.ColumnAutoSize = false;
            triggersGrid.DefaultRowHeight = 20;
            triggersGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.AllEditable;
            triggersGrid.ExtendLastColumn = false;
            triggersGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            triggersGrid.FixedColumns = 1;
            // This single fixed row is the row 0 that GetTriggers skips.
            triggersGrid.FixedRows = 1;
            triggersGrid.Location = new System.Drawing.Point(3, 48);
            triggersGrid.Name = "triggersGrid";
            triggersGrid.OffsetOnlyTreeColumn = false;
            triggersGrid.ShowColumnLines = true;
            triggersGrid.ShowRowLines = true;
            triggersGrid.Size = new System.Drawing.Size(333, 170);
            triggersGrid.TabIndex = 20;
            triggersGrid.VerticalTextInColumns = false;
            // Routes grid data changes to FieldValueChanged via triggersGrid_DataChanged.
            triggersGrid.DataChanged += new System.EventHandler(triggersGrid_DataChanged);
            // 
            // TransitionDefinitionControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(removeTriggerButton);
            Controls.Add(addTriggerButton);
            Controls.Add(triggersGrid);
            Controls.Add(triggerTextBox);
            Controls.Add(preconditionLabel);
            Name = "TransitionDefinitionControl";
            Size = new System.Drawing.Size(420, 221);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
