/*
 * A property page that edits the resources of a UpnProcess in a grid. Each row has a blank fixed
 * column, an editable Name column and a hidden Resource column holding a UpnResourceField; the row
 * Tag starts out as that same field. When a Name is edited on a row whose tagged field has an
 * Owner, the Tag is swapped for a fresh field on a new UpnResource, while the hidden cell keeps
 * the first one. Saving pairs each hidden-cell field with its row's Tag field in a dictionary and
 * hands that to ChangeResourcesCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.Commands.Upn;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Upn;
using ElleRen.Core.Projecting;
using ElleRen.Resources;

namespace ElleRen.Dialogs.Properties.Upn
{
    public partial class ResourcesDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public ResourcesDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
            // InitializeGrid clears the grid and creates nameColumn and resourceColumn; the
            // handlers and the save code read these fields afterwards.
            InitializeGrid();
        }

        public string LocalizedFormName
        {
            get { return "UpnResourcesDefinition"; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SetIcons();
        }

        private void SetIcons()
        {
            ControlUtils.SetButtonImage(moveDownButton, ElleRen.Resources.Properties.Resources.Down1, this);
            ControlUtils.SetButtonImage(moveUpButton, ElleRen.Resources.Properties.Resources.Up1, this);
        }

        private void InitializeGrid()
        {
            itemGrid.Clear();
            itemGrid.FixedRows = 1;
            itemGrid.AddColumn("", "", 20);
            this.nameColumn = itemGrid.AddEditableColumn("Name", "Name", 150);
            // The Resource column is added straight to the grid data and hidden, so it carries an
            // object per row without showing it.
            this.resourceColumn = new GarreTix.Controls.FastGrid.GridColumn(itemGrid.Data, "Resource", "");
            this.resourceColumn.Visible = false;
            itemGrid.Data.AddColumn(this.resourceColumn);
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer Localizer = GarreTix.Localization.Localizer.Instance.GetControlLocalizer(this);
            Localizer.AutoLocalizeControl(this);
            itemGrid.Localizer = Localizer;

            return Localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            UpnProcess upnProcess = (UpnProcess)item;

            foreach (UpnResourceField resource in upnProcess.Resources)
            {
                // The same field object goes into both the hidden cell and the Tag; the two only
                // diverge after itemGrid_CellEdited replaces the Tag.
                GarreTix.Controls.FastGrid.GridRow row = itemGrid.AddRow(new object[] { "", resource.Name, resource });
                row.Tag = resource;
            }

            return true;
        }

        public override GarreTix.Common.Commands.Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override GarreTix.Common.Commands.Command GetSaveCommand(ref IModelElement item)
        {
            UpnProcess upnProcess = (UpnProcess)item;
            // The command gets the mapping, not a list; removed rows simply do not appear in it.
            return new ElleRen.Core.Commands.Upn.ChangeResourcesCommand(upnProcess, GetNewToOldResourceMapping());

        }

        private Dictionary<UpnResourceField, UpnResourceField> GetNewToOldResourceMapping()
        {
            Dictionary<UpnResourceField, UpnResourceField> newToOldResourceMapping = new Dictionary<UpnResourceField, UpnResourceField>();

            // Starts at 1 to skip the fixed header row.
            for (int i = 1; i < itemGrid.Data.Rows.Count; ++i)
            {
                GarreTix.Controls.FastGrid.GridRow row = itemGrid.Data.Rows[i];
                // New-row placeholders are skipped. The designer sets AllowAddNewRow to false, so
                // this only applies if that setting is changed.
                if (!row.IsNewRow)
                {
                    object cell = row.GetCell(this.resourceColumn).Value;
                    // Non-field cell values, including null, are skipped. Dictionary.Add throws
                    // ArgumentException if two rows hold the same field in their hidden cell. An
                    // unedited row maps a field to itself; an edited owned row maps the original
                    // to its replacement.
                    if( cell is UpnResourceField)
                    {
                        newToOldResourceMapping.Add((UpnResourceField)cell, (UpnResourceField)row.Tag);
                    }
                }
            }

            return newToOldResourceMapping;
        }

        private List<UpnResource> GetResources()
        {
            List<UpnResource> resources = new List<UpnResource>();
            for (int i = 1; i < itemGrid.Data.Rows.Count; ++i)
            {
				var resource = itemGrid.Data.Rows[i].Tag as UpnResource;
				if (resource != null) resources.Add(resource);
            }

            return resources;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // The new field sits on an empty-named UpnResource. AddRowAndEdit opens the row for
            // editing so the user can type a name straight away, and the new field is both the
            // hidden cell value and the Tag.
            UpnResource resource = new UpnResource(Project, "", null);
            UpnResourceField newResourceField = new UpnResourceField(resource);
            GarreTix.Controls.FastGrid.GridRow row = itemGrid.AddRowAndEdit(new object[] { "", newResourceField.Name, newResourceField });
            row.Tag = newResourceField;
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            itemGrid.RemoveSelectedRows();
        }

        private void moveUpButton_Click(object sender, EventArgs e)
        {
            itemGrid.MoveUpSelectedRows();
        }

        private void moveDownButton_Click(object sender, EventArgs e)
        {
            itemGrid.MoveDownSelectedRows();
        }

        private void itemGrid_DataChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void itemGrid_CellEdited(object sender, GarreTix.Controls.FastGrid.CellEditedEventArgs e)
        {
            int rowIndex = e.RowIndex;
            // Rows whose Tag is not a UpnResourceField ignore edits.
            UpnResourceField resourceField = itemGrid.Data.Rows[rowIndex].Tag as UpnResourceField;
            if (resourceField != null)
            {
                // Only edits in the Name column change the field; other columns are ignored here.
                if (e.ColumnIndex == this.nameColumn.Index)
                {
                    // A field that has an Owner is not renamed directly. A fresh field replaces it
                    // in the Tag and receives the new name, and the hidden cell still points at
                    // the owned field for the save mapping.
                    if (resourceField.Owner != null)
                    {
                        UpnResource resource = new UpnResource(Project, "", null);
                        resourceField = new UpnResourceField(resource);
                        itemGrid.Data.Rows[rowIndex].Tag = resourceField;
                    }
                     
                    // The name is taken from the edited value's ToString.
                    resourceField.Name = e.NewValue.ToString();
                }
            }
        }
    }
}
