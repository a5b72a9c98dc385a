/*
 * A WinForms user control for editing the ordered list of exception types an operation declares,
 * shown in a grid with one fixed marker column and one editable class-picker column. A host fills
 * the grid through SetExceptions and reads it back through GetExceptions. In between, the buttons
 * add a type chosen in an element picker, remove the selected rows or move them up and down. Any
 * grid data change sets the WasChanged flag. Captions come from the localizer at construction, and
 * the arrow images are set when the control loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using GarreTix.Localization;

using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Dialogs.Pickers;

using GarreTix.Controls.Utils;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Resources.Properties;

namespace ElleRen.Dialogs.Properties.Fields
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class OperationExceptionsControl : System.Windows.Forms.UserControl, ILocalizable
    {
        #region ILocalizable Members

        public string LocalizedFormName
        {
            get { return "OperationExceptionsControl"; }
        }

        #endregion
        #region Fields

        private Project project;

        private GarreTix.Controls.FastGrid.GridColumn exceptionTypeColumn;

        /// <summary>
        /// Set to true by NotifyChange on any grid data change. Only the protected setter can set
        /// it back to false.
        /// </summary>
        private bool wasChanged = false;
        /// <summary>
        /// True only while SetExceptions is filling the grid.
        /// </summary>
        private bool initializing = false;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button moveUpButton;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Button removeButton;
        private GarreTix.Controls.FastGrid.FastGrid exceptionsGrid;
        private System.Windows.Forms.Button addButton;

        #endregion

        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            set { this.project = value; }
            get { return project; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WasChanged
        {
            get { return wasChanged; }
            // Setting true goes through NotifyChange, which sets the same field again. Setting
            // false just clears the flag.
            protected set
            {
                wasChanged = value;
                if (wasChanged)
                {
                    NotifyChange();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Initializing
        {
            get { return initializing; }
            private set { initializing = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Order matters here. InitializeGrid needs exceptionsGrid from InitializeComponent, and
        /// ApplyLocalization writes the header of the column that InitializeGrid creates.
        /// </summary>
        public OperationExceptionsControl(IPropertiesDialog propertiesForm, Project project)
        {
            this.project = project;
            InitializeComponent();

            InitializeGrid();
            ApplyLocalization();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetButtonImages();
        }

        private void SetButtonImages()
        {
            moveDownButton.SetButtonImage(Resources.Down1, this);
            moveUpButton.SetButtonImage(Resources.Up1, this);
        }

        private void InitializeGrid()
        {
            // Column 0 is a narrow fixed marker column, so the exception column added below sits
            // at index 1 and every row stores its type in that second slot.
            exceptionsGrid.Data.FixedColumns = 1;
            exceptionsGrid.Data.Columns[0].BasicWidth = 20;
            exceptionTypeColumn = new GarreTix.Controls.FastGrid.GridColumn(this.exceptionsGrid.Data, "Exception", "");
            exceptionTypeColumn.IsEditable = true;
            exceptionTypeColumn.EditorType = GarreTix.Controls.FastGrid.ValueEditorType.ClassPicker;
            exceptionsGrid.Data.AddColumn(exceptionTypeColumn);
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            ElementPickerForm dlg = new ElementPickerForm(project, false);
            // Limits the picker to classifiers, so only class-like elements can be added as
            // exception types.
            dlg.Filter = delegate(IIdentifiableProjectItem x) { return x is IUmlClassifier; };
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                IModelElement dest = dlg.SelectedModelElement;
                // The picked model element is turned into a UmlType through the project's type
                // manager before it is added, so every row holds a UmlType.
                AddExceptionToGrid(project.TypeManager.GetTypeForElement(dest, true));
            }
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            exceptionsGrid.RemoveSelectedRows();
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            exceptionsGrid.RemoveSelectedRows();
        }

        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            exceptionsGrid.MoveDownSelectedRows();
        }

        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            exceptionsGrid.MoveUpSelectedRows();
        }

        /// <summary>
        /// Any edit, add, remove or move in the grid ends here and marks the control as changed.
        /// </summary>
        private void ConditionsGrid_DataChanged(object sender, EventArgs e)
        {
            NotifyChange();
        }

        public void SetExceptions(IEnumerable<UmlType> exceptions)
        {
            // Rows are appended after any rows already in the grid; existing rows are not cleared
            // first.
            initializing = true;

            foreach (UmlType exType in exceptions)
            {
                AddExceptionToGrid(exType);
            }

            // Row 0 is the header row (FixedRows is 1). A count above 1 means at least one
            // exception was loaded, and the first one becomes current. For example, two exceptions
            // give a count of 3, and row 1 is selected.
            if (exceptionsGrid.Data.Rows.Count > 1)
                exceptionsGrid.CurrentRowIndex = 1;

            initializing = false;
        }

        private void AddExceptionToGrid(UmlType condition)
        {
            // The null fills the fixed marker column, and the type goes into the exception column.
            exceptionsGrid.AddRow(new object[] { null, condition });
        }

        public List<UmlType> GetExceptions()
        {
            List<UmlType> exceptions = new List<UmlType>();

            // The loop starts at 1 to skip the header row, and the new-row placeholder is skipped.
            // Rows come back in grid order, so moves made with the up and down buttons are kept.
            for (int i = 1; i < exceptionsGrid.Data.Rows.Count; i++)
            {
                GarreTix.Controls.FastGrid.GridRow row = exceptionsGrid.Data.Rows[i];
                if (!row.IsNewRow)
                {
                    // A cell that does not hold a UmlType adds null to the list instead of being
                    // dropped.
                    UmlType io = row.GetCell(exceptionTypeColumn).Value as UmlType;
                    exceptions.Add(io);
                }
            }
            return exceptions;
        }

        public GarreTix.Localization.SpecializedLocalizer ApplyLocalization()
        {
            GarreTix.Localization.SpecializedLocalizer localizer = GarreTix.Localization.Localizer.Instance.GetControlLocalizer(this);
            // The header is looked up by key because this column is built in code rather than by
            // the designer. The auto-localization that follows handles the designer-created
            // controls.
            exceptionTypeColumn.Header = localizer.Get("ExceptionColumn", true);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        /// <summary>
        /// Raises no event, so a host learns of changes only by reading WasChanged.
        /// </summary>
        private void NotifyChange()
        {
            this.wasChanged = true;
        }
        #endregion

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationExceptionsControl));
            moveUpButton = new System.Windows.Forms.Button();
            moveDownButton = new System.Windows.Forms.Button();
            editButton = new System.Windows.Forms.Button();
            removeButton = new System.Windows.Forms.Button();
            exceptionsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            addButton = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // moveUpButton
            // 
            moveUpButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            moveUpButton.Image = (System.Drawing.Image)resources.GetObject("moveUpButton.Image");
            moveUpButton.Location = new System.Drawing.Point(433, 435);
            moveUpButton.Name = "moveUpButton";
            moveUpButton.Size = new System.Drawing.Size(35, 23);
            moveUpButton.TabIndex = 18;
            moveUpButton.UseVisualStyleBackColor = true;
            moveUpButton.Click += MoveUpButton_Click;
            // 
            // moveDownButton
            // 
            moveDownButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            moveDownButton.Image = (System.Drawing.Image)resources.GetObject("moveDownButton.Image");
            moveDownButton.Location = new System.Drawing.Point(393, 435);
            moveDownButton.Name = "moveDownButton";
            moveDownButton.Size = new System.Drawing.Size(35, 23);
            moveDownButton.TabIndex = 17;
            moveDownButton.UseVisualStyleBackColor = true;
            moveDownButton.Click += MoveDownButton_Click;
            // 
            // editButton
            // 
            editButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            editButton.Location = new System.Drawing.Point(393, 166);
            editButton.Name = "editButton";
            editButton.Size = new System.Drawing.Size(75, 23);
            editButton.TabIndex = 15;
            editButton.Text = "%%Buttons.Edit";
            editButton.UseVisualStyleBackColor = true;
            editButton.Visible = false;
            editButton.Click += EditButton_Click;
            // 
            // removeButton
            // 
            removeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            removeButton.Location = new System.Drawing.Point(393, 32);
            removeButton.Name = "removeButton";
            removeButton.Size = new System.Drawing.Size(75, 23);
            removeButton.TabIndex = 16;
            removeButton.Text = "%%Buttons.Remove";
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += RemoveButton_Click;
            // 
            // exceptionsGrid
            // 
            exceptionsGrid.AllowAddNewRow = true;
            exceptionsGrid.AllowColumnDrag = false;
            exceptionsGrid.AllowDeleteRow = false;
            exceptionsGrid.AllowEditing = false;
            exceptionsGrid.AllowMultiSelect = true;
            exceptionsGrid.AllowPasteRows = true;
            exceptionsGrid.AllowRowDrag = true;
            exceptionsGrid.AllowRowResizing = false;
            exceptionsGrid.AllowSort = true;
            exceptionsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            exceptionsGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            exceptionsGrid.AutoScrollAreaSize = 20;
            exceptionsGrid.BackColor = System.Drawing.SystemColors.Window;
            exceptionsGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            exceptionsGrid.CheckOnlyOnExactClick = false;
            exceptionsGrid.ColumnAutoSize = false;
            exceptionsGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            exceptionsGrid.DefaultRowHeight = 25;
            exceptionsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnF2;
            exceptionsGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)((byte)10)), ((int)((byte)0)), ((int)((byte)0)), ((int)((byte)0)));
            exceptionsGrid.ExtendLastColumn = false;
            exceptionsGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            exceptionsGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            exceptionsGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Default;
            exceptionsGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            exceptionsGrid.FixedColumns = 1;
            exceptionsGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            exceptionsGrid.FixedRows = 1;
            exceptionsGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            exceptionsGrid.IconColor = System.Drawing.SystemColors.WindowText;
            exceptionsGrid.Location = new System.Drawing.Point(3, 3);
            exceptionsGrid.Name = "exceptionsGrid";
            exceptionsGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            exceptionsGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            exceptionsGrid.OffsetOnlyTreeColumn = false;
            exceptionsGrid.SelectedArrowColor = System.Drawing.Color.Black;
            exceptionsGrid.ShowColumnLines = true;
            exceptionsGrid.ShowRowLines = true;
            exceptionsGrid.Size = new System.Drawing.Size(384, 455);
            exceptionsGrid.SymbolColor = System.Drawing.Color.Black;
            exceptionsGrid.TabIndex = 13;
            exceptionsGrid.VerticalTextInColumns = false;
            exceptionsGrid.DataChanged += ConditionsGrid_DataChanged;
            // 
            // addButton
            // 
            addButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            addButton.Location = new System.Drawing.Point(393, 3);
            addButton.Name = "addButton";
            addButton.Size = new System.Drawing.Size(75, 23);
            addButton.TabIndex = 14;
            addButton.Text = "%%Buttons.Add";
            addButton.UseVisualStyleBackColor = true;
            addButton.Click += AddButton_Click;
            // 
            // OperationExceptionsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(moveUpButton);
            Controls.Add(moveDownButton);
            Controls.Add(editButton);
            Controls.Add(removeButton);
            Controls.Add(exceptionsGrid);
            Controls.Add(addButton);
            Name = "OperationExceptionsControl";
            Size = new System.Drawing.Size(471, 461);
            ResumeLayout(false);
        }
        #endregion
    }
}
