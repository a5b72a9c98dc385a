/*
 * A property page listing the attachments of a UpnProcess in a grid. Each row has a blank fixed
 * column, Name and ResourcePath, and its Tag holds the ResourceItem it came from. Loading adds one
 * row per attachment, and the add button appends whatever ResourceEditorForm returns. Remove and
 * the move buttons act on the selected rows, and each grid data change is reported through
 * FieldValueChanged. Saving collects the row tags in grid order into a SetAttachmentsCommand.
 */
using System;
using System.Collections.Generic;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Upn;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.ResourceEditor;

namespace ElleRen.Dialogs.Properties.Upn
{
    public partial class AttachmentsDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        public AttachmentsDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
            // InitializeGrid clears the grid and rebuilds its columns, so rows can only be added
            // after it has run.
            InitializeGrid();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The move buttons have no text in the designer, so these images are their only
            // visible label.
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
            // A blank 20-pixel first column, matching the designer's single fixed column.
            itemGrid.AddColumn("", "", 20);
            itemGrid.AddColumn("Name", "Name", 150);
            itemGrid.AddColumn("Url", "Url", 300);
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer Localizer = GarreTix.Localization.Localizer.Instance.GetControlLocalizer(this);
            Localizer.AutoLocalizeControl(this);
            // The grid gets the page's localizer so that it is localized together with the page.
            itemGrid.Localizer = Localizer;

            return Localizer;
        }

        public string LocalizedFormName
        {
            get { return "UpnAttachmentDefinition"; }
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            UpnProcess upnProcess = (UpnProcess)item;

            foreach (ResourceItem attachment in upnProcess.Attachments)
            {
                GarreTix.Controls.FastGrid.GridRow row = itemGrid.AddRow(new object[] { "", attachment.Name, attachment.ResourcePath });
                // Saving reads this Tag rather than the cell text, so the ResourceItem object
                // itself is what gets saved.
                row.Tag = attachment;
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
            // Only the model-element overload produces a command; the attachment list passed in
            // follows the current row order.
            return new ElleRen.Core.Commands.Upn.SetAttachmentsCommand(upnProcess, GetAttachmentItems());
        }

        private List<ResourceItem> GetAttachmentItems()
        {
            List<ResourceItem> attachmentItems = new List<ResourceItem>();
            // Row 0 is the fixed header row (FixedRows = 1). With three attachments, Rows.Count is
            // 4 and i runs from 1 to 3.
            for (int i = 1; i < itemGrid.Data.Rows.Count; ++i)
            {
				var attachmentItem = itemGrid.Data.Rows[i].Tag as ResourceItem;
				// Rows whose Tag is not a ResourceItem are left out of the saved list.
				if (attachmentItem != null) attachmentItems.Add(attachmentItem);
            }

            return attachmentItems;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // The editor form is disposed when the using block ends, whatever the dialog result.
            using (ResourceEditorForm resourceEditor = new ResourceEditorForm(Project, null))
            {
                // A row is added only on OK; any other result leaves the grid unchanged.
                if (resourceEditor.ShowDialog(ParentForm) == System.Windows.Forms.DialogResult.OK)
                {
                    GarreTix.Controls.FastGrid.GridRow row = itemGrid.AddRow(new object[] { "", resourceEditor.Result.Name, resourceEditor.Result.ResourcePath });
                    row.Tag = resourceEditor.Result;
                }
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            itemGrid.RemoveSelectedRows();
        }

        private void moveDownButton_Click(object sender, EventArgs e)
        {
            itemGrid.MoveDownSelectedRows();
        }

        private void moveUpButton_Click(object sender, EventArgs e)
        {
            itemGrid.MoveUpSelectedRows();
        }

        private void itemGrid_DataChanged(object sender, EventArgs e)
        {
            // Every grid change, including adds, removes and moves, is reported to the base page.
            FieldValueChanged();
        }
    }
}
