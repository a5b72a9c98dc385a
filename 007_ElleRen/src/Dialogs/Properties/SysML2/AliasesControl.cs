/*
 * Shows an element's SysML aliases in a grid and lets the user add, edit, remove and reorder them,
 * then turns the grid back into a command that replaces the element's aliases. LoadElement stores
 * the element in ownerElement, refreshes the package choices and adds one row per alias. Every row
 * holds four values in column order: a blank fixed cell, the name, the package and a hidden alias
 * object. Grid events keep that hidden value and the button states current. On save, GetAliases
 * rebuilds aliases from the name and package cells of the non-fixed rows and wraps them in a
 * SetAliasesCommand.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands.SysML2;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.Projecting;
using ElleRen.Resources.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.SysML2
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class AliasesControl : PropertiesEditorPage, ILocalizable
    {
        private GridColumn fieldPackageColumn;
        private GridColumn fieldNameColumn;
        /// <summary>
        /// Hidden column whose value is a SysMLAlias; GetSelectedAliasIndex treats a null value
        /// here as no usable selection.
        /// </summary>
        private GridColumn fieldColumn;
        /// <summary>
        /// Set by LoadElement and used as the Owner of every alias created on this page; it is null
        /// until an element has been loaded.
        /// </summary>
        private IElementWithSysMLAliases ownerElement;

        public string LocalizedFormName {
            get { return "SysMLAliasesControl"; }
        }

        #region Windows Form Designer generated fields

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button removeAliasButton;
        private System.Windows.Forms.Button addFieldButton;
        private System.Windows.Forms.Button editAliasButton;
        private System.Windows.Forms.Button fieldMoveUpButton;
        private System.Windows.Forms.Button fieldMoveDownButton;
        private FastGrid aliasesGrid;
        #endregion

        public AliasesControl(IPropertiesDialog propertiesForm, Project project)
            : base(propertiesForm, project)
        {
            // The order matters: ApplyLocalization and InitializeTypes use the column objects that
            // InitializeGrids creates, so they would fail with null columns if called first.
            InitializeComponent();
            InitializeGrids();
            ApplyLocalization();
            InitializeTypes();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only the two move buttons get images; Add, Edit and Remove get their text from
            // ApplyLocalization.
            SetButtonImages();
        }

        private void SetButtonImages() {
            ControlUtils.SetButtonImage(fieldMoveDownButton, Resources.Down1, this);
            ControlUtils.SetButtonImage(fieldMoveUpButton, Resources.Up1, this);
        }

        /// <summary>
        /// Sets up the columns of the aliases grid.
        /// </summary>
        private void InitializeGrids()
        {
            // Column 0 is the narrow fixed column; GetValuesForAliasGrid puts an empty string
            // first so its values line up with this column, then name, package and alias.
            aliasesGrid.Data.FixedColumns = 1;
            aliasesGrid.Data.Columns[0].BasicWidth = 20; //change row height column

            fieldNameColumn = new GridColumn(aliasesGrid.Data, "Name", "");
            fieldNameColumn.IsEditable = true;
            fieldNameColumn.EditorType = ValueEditorType.TextBox;
            aliasesGrid.Data.AddColumn(fieldNameColumn);

            fieldPackageColumn = new GridColumn(aliasesGrid.Data, "Package", "");
            fieldPackageColumn.IsEditable = true;
            fieldPackageColumn.EditorType = ValueEditorType.Combo;
            aliasesGrid.Data.AddColumn(fieldPackageColumn);

            fieldColumn = new GridColumn(aliasesGrid.Data, "Alias", "");
            // The column stays in the grid so rows can carry the alias object, but it is not
            // shown.
            fieldColumn.Visible = false;

            aliasesGrid.Data.AddColumn(fieldColumn);
        }

        /// <summary>
        /// Fills the package pulldown with the most recently created packages of the project
        /// </summary>
        private void InitializeTypes()
        {
            // The pulldown lists packages newest first, capped at 1000; AddAliasToGrid appends an
            // alias's package when it falls outside this list.
            IModelElement[] foundPackages = Project.FindModelElements(x => x is SysMLPackage).OrderByDescending(x => x.CreationDate).Take(1000).ToArray(); ;
            fieldPackageColumn.Items.Clear();
            fieldPackageColumn.Items.AddRange(foundPackages);

        }

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization() {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);

            fieldNameColumn.Header = localizer.Get("NameColumn");
            fieldPackageColumn.Header = localizer.Get("PackageColumn");

            SpecializedLocalizer buttonLocalizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");
            buttonLocalizer.Localize("Add", addFieldButton);
            buttonLocalizer.Localize("Edit", editAliasButton);
            buttonLocalizer.Localize("Remove", removeAliasButton);

            return localizer;
        }

        #endregion

        protected override bool LoadElement(IConcreteDiagramElement item) {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws if the element has no SysML aliases, so this page must only be used
            // for elements that implement IElementWithSysMLAliases.
            ownerElement = (IElementWithSysMLAliases)item;
            // Clearing and refilling drops packages that a previously loaded element's aliases
            // added to the pulldown.
            InitializeTypes();
            LoadElementWithAliases(ownerElement);
            return true;
        }

        public Command GetSaveCommand(IElementWithSysMLAliases element) {
            List<Command> commands = new List<Command>();
            commands.Add(new SetAliasesCommand(element, GetAliases()));
            return new CombinedCommand("SetAliases", commands);
        }

        private List<SysMLAlias> GetAliases() {
            List<SysMLAlias> aliases = new List<SysMLAlias>();

            // Rows come back in display order, so moving rows up or down changes the order of the
            // saved aliases. For example, a header and two alias rows give a list of two aliases.
            foreach (GridRow row in aliasesGrid.Data.Rows) {
                if (!row.IsFixed()) {
                    aliases.Add(GetSysMLAliasFromRow(row));
                }
            }
            return aliases;
        }

        //Load Controls
        public void LoadElementWithAliases(IElementWithSysMLAliases element)
        {
            foreach (SysMLAlias alias in element.Aliases)
            {
                AddAliasToGrid(alias);
            }
            // Row 0 is the fixed header, so index 1 selects the first alias when the element has
            // any.
            if (aliasesGrid.Data.Rows.Count > 1) aliasesGrid.CurrentRowIndex = 1;
            //Enable/disable buttons as needed.
            SetFieldButtons();

        }

        #region PropertiesEditorPage Members

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            IElementWithSysMLAliases newElement = (IElementWithSysMLAliases)item;

            return GetSaveCommand(newElement);
        }
        #endregion

        private void AddAliasButton_Click(object sender, EventArgs e)
        {
            Project.SaveCountersState();
            SysMLAlias alias = CreateNewAlias();
            using (AliasEditorForm form= new AliasEditorForm(Project, alias))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // The row is added only when the editor closes with OK; on cancel the grid
                    // stays unchanged.
                    AddAliasToGrid(form.Alias);
                }
            }
        }

        private SysMLAlias CreateNewAlias()
        {
            SysMLAlias alias = new SysMLAlias();
            alias.Owner = ownerElement;
            return alias;

        }


        private void AddAliasToGrid(SysMLAlias alias)
        {
            // The package goes into the pulldown items so the combo can show it when it is not
            // among the loaded packages.
            if (alias.Package != null && !fieldPackageColumn.Items.Contains(alias.Package)){
                fieldPackageColumn.Items.Add(alias.Package);
            }
            GridRow row = aliasesGrid.AddRow(false);

            row.SetValues(GetValuesForAliasGrid(alias));

            //Store the object in a tag as well so we can use it later, without parsing values.
            row.Tag = alias;
            aliasesGrid.CurrentRowIndex = row.Index;
            aliasesGrid.Invalidate();
        }

        private void RemoveAliasButton_Click(object sender, EventArgs e)
        {
            aliasesGrid.RemoveSelectedRows();
        }

        /// <summary>
        /// Converts an alias to a row that can be placed in the grid
        /// </summary>
        private object[] GetValuesForAliasGrid(SysMLAlias alias)
        {

            object[] values = new object[]{
            "", //empty value so that typical grid lines do not appear for this column
            alias.Name,
            alias.Package,
            alias//hidden value that contains the element itself
           };

            return values;
        }


        /// <summary>
        /// Gets the value information for a single row of the grid and returns an alias based on that information.
        /// </summary>
        private SysMLAlias GetSysMLAliasFromRow(GridRow row)
        {
            // Index 0 is the header row, so it and a null row give null rather than an alias.
            if (row!=null && row.Index > 0)
            {
                SysMLAlias alias = new SysMLAlias();
                // This cast expects the cell to hold a string or null; any other value type would
                // throw.
                alias.Name = (string)row.GetCell(fieldNameColumn).Value;
                object packageValue = row.GetCell(fieldPackageColumn).Value;
                SysMLPackage package = packageValue as SysMLPackage;
                // An empty package cell, or one holding something that is not a SysMLPackage,
                // leaves the alias without a package.
                if (package != null) alias.Package = package;
                return alias;
            }
            return null;
        }

        #region Grid Members
        private void EditAliasButton_Click(object sender, EventArgs e)
        {
            SysMLAlias alias = GetSelectedAlias();
            if (alias!=null)
            {
                using (AliasEditorForm form = new AliasEditorForm(Project, alias))
                {
                    form.ShowDialog(this);
                    if (form.DialogResult == DialogResult.OK){
                        int selectedIndex=GetSelectedAliasIndex();
                        // A selected row whose hidden alias value is null gives -1, and the edit
                        // is dropped.
                        if (selectedIndex < 0) return;
                        GridRow row = aliasesGrid.Data.Rows[selectedIndex];
                        // The row's cells are replaced from the edited alias, but row.Tag still
                        // refers to the object the editor was given.
                        row.SetValues(GetValuesForAliasGrid(form.Alias));
                        aliasesGrid.Invalidate();
                    }
                }
            }
        }

        private int GetSelectedAliasIndex()
        {
            if (aliasesGrid.SelectedRows.Count == 0 || aliasesGrid.SelectedRows[0].GetCell(fieldColumn).Value == null) return -1;
            return aliasesGrid.SelectedRows[0].Index;
        }

        private SysMLAlias GetSelectedAlias()
        {
            if (aliasesGrid.SelectedRows.Count == 0) return null;
            GridRow row = aliasesGrid.SelectedRows[0];
            if (!row.IsFixed())
            {
                // Rows not created by AddAliasToGrid have no Tag, so a blank alias is handed to
                // the editor instead of null and the editor still opens.
                SysMLAlias alias = row.Tag as SysMLAlias;
                if (alias!=null) return alias;
                else return new SysMLAlias();
            }
            return null;

        }

        private void FieldMoveDownButton_Click(object sender, EventArgs e)
        {
            aliasesGrid.MoveDownSelectedRows();
        }

        private void FieldMoveUpButton_Click(object sender, EventArgs e)
        {
            aliasesGrid.MoveUpSelectedRows();
        }

        /// <summary>
        /// Stores an alias built from the edited row in the hidden alias column
        /// </summary>
        void AliasesGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            // Runs after a cell edit so the hidden alias value matches the new name and package;
            // only those two values come from the row.
            int index = e.RowIndex;
            SysMLAlias alias = GetSysMLAliasFromRow(aliasesGrid.Data.Rows[index]);
            GridRow row = aliasesGrid.Data.Rows[index];
            if (row!=null)
            {
                row.SetCell(fieldColumn, alias);
            }
        }
        #endregion

        #region Button Enabling Control

        /// <summary>
        /// Update button enabling based on grid or select row change.
        /// </summary>
        void AliasesGrid_CurrentRowChanged(object sender, System.EventArgs e)
        {
            SetFieldButtons();
        }

        /// <summary>
        /// Enables and disables the Remove and Edit buttons as needed.
        /// </summary>
        private void SetFieldButtons()
        {
            bool set;
            if (aliasesGrid.SelectedRows.Count == 0)
            {
                set = false;
            }
            else
            {
                // Edit and Remove stay disabled on the placeholder row used for adding and on the
                // fixed header row.
                set = !aliasesGrid.SelectedRows[0].IsNewRow && !(aliasesGrid.SelectedRows[0].Index < aliasesGrid.Data.FixedRows);
            }
            editAliasButton.Enabled = set;
            removeAliasButton.Enabled = set;
        }
        #endregion

        void AliasesGrid_DataChanged(object sender, System.EventArgs e)
        {
            // The loop starts at FixedRows to skip the header. Any row whose hidden value is still
            // a string gets an alias built from its cells.
            for (int i = aliasesGrid.Data.FixedRows; i < aliasesGrid.Data.Rows.Count; i++)
            {
                GridCell cell = aliasesGrid.Data.Rows[i].GetCell(fieldColumn);
                if (cell.Value is string)
                {
                    cell.Value = GetSysMLAliasFromRow(aliasesGrid.Data.Rows[i]);
                }
            }
            // Lets the hosting properties page know that the values changed after the hidden
            // values are repaired.
            FieldValueChanged();
        }

        /// <summary>
        /// Add an alias whenever a new row is added using the tab key.
        /// </summary>
        void AliasesGrid_BeforeNewRowAdded(object sender, NewRowEventArgs e)
        {
            // Rows added with the Tab key start from a blank alias owned by the loaded element,
            // using the same four-value layout as rows added with the Add button.
            SysMLAlias newAlias = CreateNewAlias();
            e.Values = GetValuesForAliasGrid(newAlias);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing)
            {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.removeAliasButton = new System.Windows.Forms.Button();
            this.addFieldButton = new System.Windows.Forms.Button();
            this.aliasesGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.fieldMoveUpButton = new System.Windows.Forms.Button();
            this.fieldMoveDownButton = new System.Windows.Forms.Button();
            this.editAliasButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // removeAliasButton
            // 
            this.removeAliasButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.removeAliasButton.Location = new System.Drawing.Point(312, 61);
            this.removeAliasButton.Name = "removeAttributeButton";
            this.removeAliasButton.Size = new System.Drawing.Size(75, 23);
            this.removeAliasButton.TabIndex = 3;
            this.removeAliasButton.Text = "&Remove";
            this.removeAliasButton.UseVisualStyleBackColor = true;
            this.removeAliasButton.Click += new System.EventHandler(this.RemoveAliasButton_Click);
            // 
            // addFieldButton
            // 
            this.addFieldButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.addFieldButton.Location = new System.Drawing.Point(312, 3);
            this.addFieldButton.Name = "addAttributeButton";
            this.addFieldButton.Size = new System.Drawing.Size(75, 23);
            this.addFieldButton.TabIndex = 1;
            this.addFieldButton.Text = "&Add";
            this.addFieldButton.UseVisualStyleBackColor = true;
            this.addFieldButton.Click += new System.EventHandler(this.AddAliasButton_Click);
            // 
            // attributesGrid
            // 
            this.aliasesGrid.AllowAddNewRow = true;
            this.aliasesGrid.AllowColumnDrag = false;
            this.aliasesGrid.AllowDeleteRow = false;
            this.aliasesGrid.AllowEditing = true;
            this.aliasesGrid.AllowMultiSelect = true;
            this.aliasesGrid.AllowPasteRows = true;
            this.aliasesGrid.AllowRowDrag = true;
            this.aliasesGrid.AllowRowResizing = false;
            this.aliasesGrid.AllowSort = true;
            this.aliasesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aliasesGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.aliasesGrid.AutoScrollAreaSize = 20;
            this.aliasesGrid.BackColor = System.Drawing.SystemColors.Window;
            this.aliasesGrid.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.aliasesGrid.CheckOnlyOnExactClick = false;
            this.aliasesGrid.ColumnAutoSize = false;
            this.aliasesGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.aliasesGrid.DefaultRowHeight = 25;
            this.aliasesGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OneClick;
            this.aliasesGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.aliasesGrid.ExtendLastColumn = false;
            this.aliasesGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.aliasesGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.aliasesGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.aliasesGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.aliasesGrid.FixedColumns = 0;
            this.aliasesGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.aliasesGrid.FixedRows = 1;
            this.aliasesGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aliasesGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.aliasesGrid.Location = new System.Drawing.Point(6, 3);
            this.aliasesGrid.Name = "attributesGrid";
            this.aliasesGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.aliasesGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.aliasesGrid.OffsetOnlyTreeColumn = false;
            this.aliasesGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.aliasesGrid.ShowColumnLines = true;
            this.aliasesGrid.ShowRowLines = true;
            this.aliasesGrid.Size = new System.Drawing.Size(300, 322);
            this.aliasesGrid.SymbolColor = System.Drawing.Color.Black;
            this.aliasesGrid.TabIndex = 8;
            this.aliasesGrid.VerticalTextInColumns = false;
            this.aliasesGrid.DataChanged += new System.EventHandler(this.AliasesGrid_DataChanged);
            this.aliasesGrid.CurrentRowChanged += new System.EventHandler(this.AliasesGrid_CurrentRowChanged);
            this.aliasesGrid.BeforeNewRowAdded += new GarreTix.Controls.FastGrid.FastGrid.NewRowEventHandler(this.AliasesGrid_BeforeNewRowAdded);
            this.aliasesGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.AliasesGrid_CellEdited);
            // 
            // attributeMoveUpButton
            // 
            this.fieldMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.fieldMoveUpButton.Location = new System.Drawing.Point(312, 273);
            this.fieldMoveUpButton.Name = "attributeMoveUpButton";
            this.fieldMoveUpButton.Size = new System.Drawing.Size(35, 23);
            this.fieldMoveUpButton.TabIndex = 7;
            this.fieldMoveUpButton.UseVisualStyleBackColor = true;
            this.fieldMoveUpButton.Click += new System.EventHandler(this.FieldMoveUpButton_Click);
            // 
            // attributeMoveDownButton
            // 
            this.fieldMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.fieldMoveDownButton.Location = new System.Drawing.Point(312, 302);
            this.fieldMoveDownButton.Name = "attributeMoveDownButton";
            this.fieldMoveDownButton.Size = new System.Drawing.Size(35, 23);
            this.fieldMoveDownButton.TabIndex = 6;
            this.fieldMoveDownButton.UseVisualStyleBackColor = true;
            this.fieldMoveDownButton.Click += new System.EventHandler(this.FieldMoveDownButton_Click);
            // 
            // editAliasButton
            // 
            this.editAliasButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.editAliasButton.Enabled = false;
            this.editAliasButton.Location = new System.Drawing.Point(312, 32);
            this.editAliasButton.Name = "editAttributeButton";
            this.editAliasButton.Size = new System.Drawing.Size(75, 23);
            this.editAliasButton.TabIndex = 2;
            this.editAliasButton.Text = "&Edit";
            this.editAliasButton.UseVisualStyleBackColor = true;
            this.editAliasButton.Click += new System.EventHandler(this.EditAliasButton_Click);
            // 
            // AttributesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.aliasesGrid);
            this.Controls.Add(this.fieldMoveUpButton);
            this.Controls.Add(this.fieldMoveDownButton);
            this.Controls.Add(this.addFieldButton);
            this.Controls.Add(this.editAliasButton);
            this.Controls.Add(this.removeAliasButton);
            this.Name = "AttributesControl";
            this.Size = new System.Drawing.Size(390, 328);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
