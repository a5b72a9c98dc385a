/*
 * Edits the list of indexes of an ERD entity in a grid inside a properties dialog page.
 * LoadElement fills one row per index, and each row keeps the index object in a hidden column next
 * to its editable name and uniqueness cells. The Add and Edit buttons open ErdIndexForm and write
 * its result back as a row, while Remove and the move buttons change the rows directly.
 * GetSaveCommand then rebuilds copies of the indexes from the rows in grid order and wraps them in
 * a SetErdEntityIndexesCommand, so the dialog changes nothing on the entity until that command
 * runs.
 */
using GarreTix;
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties
{
    public partial class EntityIndexesControl : PropertiesEditorPage, ILocalizable
    {
        /// <summary>
        /// Column layout every row array follows: a fixed narrow column 0 holding null, then name,
        /// uniqueness, and the hidden column carrying the ErdEntityIndex object itself.
        /// </summary>
        private GridColumn nameColumn;
        private GridColumn indexColumn;
        private GridColumn isUniqueColumn;

        public EntityIndexesControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            // InitializeGrid must run after InitializeComponent, because it adds columns to the
            // grid that InitializeComponent creates.
            InitializeComponent();
            ApplyLocalization();
            InitializeGrid();
        }

        /// <summary>
        /// Set by LoadElement and passed to ErdIndexForm by the add and edit handlers.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ErdEntity Entity
        {
            get;
            private set;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetIcons();
        }

        private void SetIcons()
        {
            ControlUtils.SetButtonImage(attributeMoveDownButton, Resources.Properties.Resources.Down1, this);
            ControlUtils.SetButtonImage(attributeMoveUpButton, Resources.Properties.Resources.Up1, this);
        }

        #region Private methods

        private void InitializeGrid()
        {
            indexesGrid.Data.FixedColumns = 1;
            indexesGrid.Data.Columns[0].BasicWidth = 20;

            // LocalizedFormName supplies the section key for the column headers.
            nameColumn = new GridColumn(indexesGrid.Data, "NameColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "NameColumn"));
            nameColumn.IsEditable = true;
            indexesGrid.AddColumn(nameColumn);

            isUniqueColumn = new GridColumn(indexesGrid.Data, "IsUniqueColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "IsUniqueColumn"));
            isUniqueColumn.IsEditable = true;
            isUniqueColumn.Type = typeof(bool);
            indexesGrid.AddColumn(isUniqueColumn);

            indexColumn = new GridColumn(indexesGrid.Data, "IndexColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "IndexColumn"));
            indexColumn.IsEditable = false;
            indexColumn.Visible = false;
            indexesGrid.AddColumn(indexColumn);
        }

        /// <summary>
        /// Works through the model element behind the diagram element, so both overloads fill the
        /// grid the same way.
        /// </summary>
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return this.LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws if the item is not an ErdEntity.
            Entity = (ErdEntity)item;

            foreach (ErdEntityIndex index in Entity.Indexes)
            {
                indexesGrid.AddRow(new object[] { null, index.Name, index.IsUnique, index });
            }

            return true;
        }

        /// <summary>
        /// No command at the diagram-element level; the entity's indexes are saved through the
        /// model-element overload.
        /// </summary>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            ErdEntity entity = (ErdEntity)item;

            List<ErdEntityIndex> indexes = new List<ErdEntityIndex>();

            //forget first row
            for (int i = 1; i < indexesGrid.Data.Rows.Count; i++)
            {
                GridRow row = indexesGrid.Data.Rows[i];
                indexes.Add(GetEntityIndexFromRow(row));
            }

            return new SetErdEntityIndexesCommand(entity, indexes);
        }

        private ErdEntityIndex GetEntityIndexFromRow(GridRow row)
        {
            // Fixed rows and null rows yield null instead of an index.
            if (row != null && !row.IsFixed())
            {
                ErdEntityIndex ei = row.GetCell(indexColumn).Value as ErdEntityIndex;
                // Copies the loaded index when there is one, so the entity's own index objects
                // stay untouched until the command runs; otherwise starts a blank one. The name
                // and uniqueness cells then overwrite the copy, so inline grid edits win.
                ErdEntityIndex index = ei != null ? new ErdEntityIndex(ei) : new ErdEntityIndex();
                index.Name = (string)row.GetCell(nameColumn).Value;
                index.IsUnique = (bool)row.GetCell(isUniqueColumn).Value;
                return index;
            }
            else
                return null;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            using (ErdIndexForm form = new ErdIndexForm(this.Entity, new ErdEntityIndex()))
            {
                form.Owner = this.ParentForm;
                form.ShowDialog();
                if (form.DialogResult == DialogResult.OK)
                {
                    AddIndex(form.Index);
                }
            }
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            // Editing only works with exactly one selected row that is not the grid's new-row
            // placeholder.
            if (indexesGrid.SelectedRows.Count == 1 && !indexesGrid.SelectedRows[0].IsNewRow)
            {
                int rowIndex = indexesGrid.SelectedRows[0].Index;
                ErdEntityIndex ind = this.GetEntityIndexFromRow(indexesGrid.Data.Rows[rowIndex]);

                if (ind != null)
                {
                    using (ErdIndexForm form = new ErdIndexForm(this.Entity, ind))
                    {
                        form.Owner = this.ParentForm;
                        form.Index = GetEntityIndexFromRow(indexesGrid.SelectedRows[0]);
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            // Removing and reinserting at the same index replaces the row in
                            // place. The new hidden cell then holds the form's index, which later
                            // saves copy.
                            indexesGrid.Data.Rows.RemoveAt(rowIndex);
                            GridRow row = indexesGrid.InsertRow(rowIndex, GetRowFromEntityIndex(form.Index));

                            // Leaves the edited row as the only selection and the current row.
                            indexesGrid.ClearSelection();
                            indexesGrid.CurrentRowIndex = row.Index;
                            row.IsSelected = true;
                        }
                    }
                }
            }
        }

        private object[] GetRowFromEntityIndex(ErdEntityIndex index)
        {
            if (index != null)
                return new object[] { null, index.Name, index.IsUnique, index };
            else
                return null;
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            indexesGrid.RemoveSelectedRows();
        }
        #endregion

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            // Key used both for control localization and for the column header lookups in
            // InitializeGrid.
            get { return "ErdIndexesDefinition"; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Appends the index as the last row, then makes it the only selected row and the current
        /// row.
        /// </summary>
        public void AddIndex(ErdEntityIndex erdEntityIndex)
        {
            GridRow row = indexesGrid.AddRow(GetRowFromEntityIndex(erdEntityIndex));

            indexesGrid.ClearSelection();
            row.IsSelected = true;
            indexesGrid.CurrentRowIndex = row.Index;
        }

        private void AttributeMoveDownButton_Click(object sender, EventArgs e)
        {
            indexesGrid.MoveDownSelectedRows();
        }

        private void AttributeMoveUpButton_Click(object sender, EventArgs e)
        {
            indexesGrid.MoveUpSelectedRows();
        }

        private void IndexesGrid_DataChanged(object sender, EventArgs e)
        {
            // Any change in grid data marks the page as changed through the base page.
            this.FieldValueChanged();
        }
        #endregion
    }
}
