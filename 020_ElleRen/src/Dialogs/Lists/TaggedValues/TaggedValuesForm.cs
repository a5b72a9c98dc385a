/*
 * Lists default tagged values in a grid filtered by the element type chosen through a diagram-type
 * and an element-type combo box, and lets the user add, remove and edit them. On load the grid
 * columns are built first, then the tagged value manager is reloaded and each of its tagged values
 * is wrapped in a DefaultTaggedValue kept in allTaggedValues. Edits go to those objects through
 * the DefaultTaggedValue stored in each row's Tag, and only the OK button hands the list back to
 * the manager and saves it. Closing any other way after a change asks for confirmation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization.Special;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.TaggedValues;
using DiagramType = ElleRen.Core.MetaModel.DiagramType;

namespace ElleRen.Dialogs.Lists.TaggedValues
{
	public class TaggedValuesForm : DialogForm
	{
		/// <summary>
		/// Set by every add, remove, dialog edit and grid cell edit. It is read only in
		/// OnFormClosing, to decide whether to ask before discarding changes.
		/// </summary>
		private bool contentWasChanged = false;
		GridColumn nameColumn;
		GridColumn typeColumn;
		GridColumn defaultValueColumn;
		GridColumn elementColumn;
		GridColumn multipleValuesColumn;
		LocalizedEnumeration<TaggedValueType> taggedValueTypes;
		#region form controls
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label diagramTypeLabel;
		private System.Windows.Forms.ComboBox diagramTypesComboBox;
		private System.Windows.Forms.Label elementTypeLabel;
		private Controls.SpecialComboBoxes.ElementTypeComboBox elementTypeComboBox;
		private FastGrid taggedValuesGrid;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button editButton;
		#endregion
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Display text of the leading "&lt;All&gt;" diagram type entry; ApplyLocalization replaces
		/// it with the localized filter word.
		/// </summary>
		string allString = "(All)";

		/// <summary>
		/// Working set across all element types; the grid shows only the filtered part of it.
		/// </summary>
		List<DefaultTaggedValue> allTaggedValues = new List<DefaultTaggedValue>();

		ElementType SelectedElementType
		{
			get
			{
				// Null when nothing is selected or the item is not an ElementType.
				return elementTypeComboBox.SelectedItem as ElementType;
			}
		}

		public TaggedValuesForm()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			InitializeGrid();
			BindData();
		}

		private void BindData()
		{
			TaggedValueManager.Instance.Reload(true);
			allTaggedValues = TaggedValueManager.Instance.AllTaggedValues.Select(x => new DefaultTaggedValue(x)).ToList();
			List<DiagramType> diagramTypes = Core.MetaModel.MetaModel.Instance.DiagramTypes.OrderBy(x => x.Value.Name).Select(x => x.Value).ToList();
			// The sentinel entry goes first and is recognised by its Id "<All>" in
			// diagramTypesComboBox_SelectedIndexChanged, not by its display text.
			diagramTypes.Insert(0,new DiagramType("<All>", allString,null));
			diagramTypesComboBox.DataSource = diagramTypes;
			UpdateTaggedValues();
		}

		private void InitializeGrid()
		{
			taggedValuesGrid.Clear();
			taggedValuesGrid.FixedRows = 1;
			// The unnamed first column matches the one fixed column the designer sets and takes
			// the empty string AddRow passes first. The column order here must match the argument
			// order in BindTaggedValues.
			taggedValuesGrid.AddColumn("", "", 20);
			nameColumn = taggedValuesGrid.AddEditableColumn("Name", "Name", 200);
			typeColumn = taggedValuesGrid.AddEditableColumn("Type", "Type", 100);
			typeColumn.EditorType = ValueEditorType.Combobox;
			taggedValueTypes = new LocalizedEnumeration<TaggedValueType>("TaggedValues", "TaggedValueType");
			// These items are the same taggedValueTypes entries that BindTaggedValues places in
			// the type cells.
			typeColumn.Items.AddRange(taggedValueTypes);
			multipleValuesColumn = taggedValuesGrid.AddEditableColumn("MultipleValues", "MultipleValues", 100);
			multipleValuesColumn.Type = typeof(bool);
			defaultValueColumn = taggedValuesGrid.AddEditableColumn("DefaultValue", "DefaultValue", 100);
			elementColumn = taggedValuesGrid.AddColumn("Element", "Element", false);
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			DefaultTaggedValue newDefaultTaggedValue = new DefaultTaggedValue(new TaggedValue("", ""));
			// The new value is tied to the element type currently selected, the one the grid is
			// filtered by.
			newDefaultTaggedValue.AppliesTo.Add(new StereotypedType(SelectedElementType));
			allTaggedValues.Add(newDefaultTaggedValue);
			UpdateTaggedValues();
			// The new row is found through its Tag reference, since sorting by name decides where
			// it lands. Editing starts on it only if it was found.
			GridRow newRow = taggedValuesGrid.Data.Rows.FirstOrDefault(x => x.Tag == newDefaultTaggedValue);
			if (newRow != null)
			{
				taggedValuesGrid.CurrentRowIndex = newRow.Index;
				taggedValuesGrid.BeginEditing();
			}
			contentWasChanged = true;
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			DefaultTaggedValue selectedTaggedValue = GetSelectedTaggedValue();
			if (selectedTaggedValue != null)
			{
				// Only the working list changes; the manager keeps the value until OK.
				allTaggedValues.Remove(selectedTaggedValue);
				UpdateTaggedValues();
				contentWasChanged = true;
			}
		}

		private DefaultTaggedValue GetSelectedTaggedValue()
		{
			if (taggedValuesGrid.CurrentRow == null)
			{
				return null;
			}
			return taggedValuesGrid.CurrentRow.Tag as DefaultTaggedValue;
		}

		private void diagramTypesComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			DiagramType selectedDiagramType = (DiagramType)diagramTypesComboBox.SelectedItem;
			// The sentinel passes null to the element type combo box. A null selection leaves that
			// combo box as it is.
			if (selectedDiagramType != null && selectedDiagramType.Id == "<All>")
			{
				elementTypeComboBox.DiagramType = null;
				return;
			}
			if (selectedDiagramType != null)
			{
				elementTypeComboBox.DiagramType = selectedDiagramType;
			}
		}

		private void elementTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateTaggedValues();
		}

		private void UpdateTaggedValues()
		{
			// Keeps entries with any AppliesTo type equal to the selected element type's, ordered
			// by name. With nothing selected the comparison is against null.
			List<DefaultTaggedValue> taggedValues = allTaggedValues.Where(x => x.AppliesTo.Any(y => y.Type == SelectedElementType?.Type)).OrderBy(x => x.TaggedValue.Name).ToList();
			BindTaggedValues(taggedValues);
		}

		private void BindTaggedValues(List<DefaultTaggedValue> taggedValues)
		{
			taggedValuesGrid.BeginUpdate();
			// Header rows stay, and data rows are rebuilt from the list, each tagged with its
			// DefaultTaggedValue for GetSelectedTaggedValue.
			taggedValuesGrid.ClearNonFixedRows();
			foreach (DefaultTaggedValue taggedValue in taggedValues)
			{
				int typeIndex = taggedValueTypes.IndexOf(taggedValue.TaggedValue.Type);
				LocalizedEnumerationItem<TaggedValueType> type = taggedValueTypes[typeIndex];
				GridRow row = taggedValuesGrid.AddRow("",taggedValue.TaggedValue.Name,type,taggedValue.TaggedValue.MultipleValues,taggedValue.TaggedValue.Value,taggedValue);
				row.Tag = taggedValue;
			}
			taggedValuesGrid.EndUpdate();
		}

		public override GarreTix.Localization.SpecializedLocalizer ApplyLocalization()
		{
			GarreTix.Localization.SpecializedLocalizer sl = base.ApplyLocalization();
			GarreTix.Localization.SpecializedLocalizer slFilter = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer("Global", "Filters");
			allString = slFilter.Get("All", true);
			taggedValuesGrid.Localizer = sl;
			return sl;
		}

		public override string LocalizedFormName
		{
			get
			{
				return "TaggedValuesForm";
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// The OK button's DialogResult is OK, so OnFormClosing skips the confirmation after
			// this runs.
			TaggedValueManager.Instance.UpdateTaggedValues(allTaggedValues);
			TaggedValueManager.Instance.Save();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{

		}

		private void taggedValuesGrid_CellEdited(object sender, CellEditedEventArgs e)
		{
			// Each branch writes to the current row's DefaultTaggedValue, which assumes the edited
			// cell is in the current row.
			if(e.ColumnIndex == nameColumn.Index)
			{
				GetSelectedTaggedValue().TaggedValue.Name = (string)e.NewValue;
				contentWasChanged = true;
				return;
			}
			if(e.ColumnIndex == typeColumn.Index)
			{
				DefaultTaggedValue selectedTaggedValue = GetSelectedTaggedValue();
				if(e.NewValue != null)
				{
					selectedTaggedValue.TaggedValue.Type = (TaggedValueType)((LocalizedEnumerationItem<TaggedValueType>)e.NewValue);
				}
				else
				{
					// An emptied type cell falls back to TEXT.
					selectedTaggedValue.TaggedValue.Type = TaggedValueType.TEXT;
				}
				contentWasChanged = true;
				return;
			}
			if(e.ColumnIndex == defaultValueColumn.Index)
			{
				GetSelectedTaggedValue().TaggedValue.Value = e.NewValue.ToString();
				contentWasChanged = true;
				return;
			}
			if(e.ColumnIndex == multipleValuesColumn.Index)
			{
				GetSelectedTaggedValue().TaggedValue.MultipleValues = (bool)e.NewValue;
				contentWasChanged = true;
				return;
			}
		}

		private void taggedValuesGrid_BeforeEditing(object sender, CellEventArgs e)
		{

		}

		private void editButton_Click(object sender, EventArgs e)
		{
			DefaultTaggedValue selectedTaggedValue = GetSelectedTaggedValue();
			if (selectedTaggedValue != null)
			{
				TaggedValueForm editForm = new TaggedValueForm(selectedTaggedValue);
				if (editForm.ShowDialog(this) == DialogResult.OK)
				{
					// Re-binding refreshes the names, types and order from the edited object.
					UpdateTaggedValues();
					contentWasChanged = true;
				}
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (DialogResult != DialogResult.OK)
			{
				// Validation runs before the flag is read, so a grid edit still being committed
				// can mark the content as changed.
				Validate();
				if (contentWasChanged)
				{
					DialogResult result = OptionalMessageBoxForm.ShowLocalizedMessageBox(this, "CloseTaggedValuesDialog", MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, "TaggedValuesDialogCloseMsgBox", DialogResult.Yes);
					if (result != DialogResult.Yes)
					{
						e.Cancel = true;
						// Cancelling the close also resets DialogResult to None, so the dialog
						// stays open for more editing.
						DialogResult = DialogResult.None;
					}
				}
			}
			base.OnFormClosing(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.diagramTypeLabel = new System.Windows.Forms.Label();
			this.diagramTypesComboBox = new System.Windows.Forms.ComboBox();
			this.elementTypeLabel = new System.Windows.Forms.Label();
			this.removeButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.taggedValuesGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.elementTypeComboBox = new ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox();
			this.editButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(497, 395);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 9;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(416, 395);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 8;
			this.okButton.Text = "%%Buttons.OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// diagramTypeLabel
			// 
			this.diagramTypeLabel.AutoSize = true;
			this.diagramTypeLabel.Location = new System.Drawing.Point(12, 15);
			this.diagramTypeLabel.Name = "diagramTypeLabel";
			this.diagramTypeLabel.Size = new System.Drawing.Size(84, 13);
			this.diagramTypeLabel.TabIndex = 0;
			this.diagramTypeLabel.Text = "##DiagramType";
			// 
			// diagramTypesComboBox
			// 
			this.diagramTypesComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.diagramTypesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.diagramTypesComboBox.FormattingEnabled = true;
			this.diagramTypesComboBox.Location = new System.Drawing.Point(121, 12);
			this.diagramTypesComboBox.Name = "diagramTypesComboBox";
			this.diagramTypesComboBox.Size = new System.Drawing.Size(451, 21);
			this.diagramTypesComboBox.TabIndex = 1;
			this.diagramTypesComboBox.SelectedIndexChanged += new System.EventHandler(this.diagramTypesComboBox_SelectedIndexChanged);
			// 
			// elementTypeLabel
			// 
			this.elementTypeLabel.AutoSize = true;
			this.elementTypeLabel.Location = new System.Drawing.Point(12, 43);
			this.elementTypeLabel.Name = "elementTypeLabel";
			this.elementTypeLabel.Size = new System.Drawing.Size(83, 13);
			this.elementTypeLabel.TabIndex = 2;
			this.elementTypeLabel.Text = "##ElementType";
			// 
			// removeButton
			// 
			this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.removeButton.Location = new System.Drawing.Point(174, 395);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(75, 23);
			this.removeButton.TabIndex = 7;
			this.removeButton.Text = "%%Buttons.Remove";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// addButton
			// 
			this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.addButton.Location = new System.Drawing.Point(12, 395);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(75, 23);
			this.addButton.TabIndex = 5;
			this.addButton.Text = "%%Buttons.Add";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// taggedValuesGrid
			// 
			this.taggedValuesGrid.AllowAddNewRow = false;
			this.taggedValuesGrid.AllowColumnDrag = false;
			this.taggedValuesGrid.AllowMultiSelect = false;
			this.taggedValuesGrid.AllowRowDrag = false;
			this.taggedValuesGrid.AllowRowResizing = false;
			this.taggedValuesGrid.AllowSort = true;
			this.taggedValuesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.taggedValuesGrid.BackColor = System.Drawing.SystemColors.Window;
			this.taggedValuesGrid.ColumnAutoSize = false;
			this.taggedValuesGrid.CurrentColumnIndex = -1;
			this.taggedValuesGrid.CurrentRowIndex = -1;
			this.taggedValuesGrid.DefaultRowHeight = 20;
			this.taggedValuesGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnEnter;
			this.taggedValuesGrid.ExtendLastColumn = false;
			this.taggedValuesGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
			this.taggedValuesGrid.FixedColumns = 1;
			this.taggedValuesGrid.FixedRows = 1;
			this.taggedValuesGrid.Location = new System.Drawing.Point(12, 77);
			this.taggedValuesGrid.Name = "taggedValuesGrid";
			this.taggedValuesGrid.OffsetX = 0;
			this.taggedValuesGrid.OffsetY = 0;
			this.taggedValuesGrid.ShowColumnLines = true;
			this.taggedValuesGrid.Size = new System.Drawing.Size(560, 312);
			this.taggedValuesGrid.TabIndex = 4;
			this.taggedValuesGrid.VerticalTextInColumns = false;
			this.taggedValuesGrid.Zoom = 1F;
			this.taggedValuesGrid.BeforeEditing += new GarreTix.Controls.FastGrid.FastGrid.CellEventHandler(this.taggedValuesGrid_BeforeEditing);
			this.taggedValuesGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.taggedValuesGrid_CellEdited);
			// 
			// elementTypeComboBox
			// 
			this.elementTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.elementTypeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.elementTypeComboBox.DropDownHeight = 252;
			this.elementTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.elementTypeComboBox.FormattingEnabled = true;
			this.elementTypeComboBox.IncludeEntities = true;
			this.elementTypeComboBox.IncludeRelationships = true;
			this.elementTypeComboBox.IntegralHeight = false;
			this.elementTypeComboBox.ItemHeight = 25;
			this.elementTypeComboBox.Location = new System.Drawing.Point(121, 40);
			this.elementTypeComboBox.MaxDropDownItems = 10;
			this.elementTypeComboBox.Name = "elementTypeComboBox";
			this.elementTypeComboBox.Size = new System.Drawing.Size(451, 31);
			this.elementTypeComboBox.TabIndex = 3;
			this.elementTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.elementTypeComboBox_SelectedIndexChanged);
			// 
			// editButton
			// 
			this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.editButton.Location = new System.Drawing.Point(93, 395);
			this.editButton.Name = "editButton";
			this.editButton.Size = new System.Drawing.Size(75, 23);
			this.editButton.TabIndex = 6;
			this.editButton.Text = "%%Buttons.Edit";
			this.editButton.UseVisualStyleBackColor = true;
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// TaggedValuesForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(584, 430);
			this.Controls.Add(this.editButton);
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.taggedValuesGrid);
			this.Controls.Add(this.diagramTypeLabel);
			this.Controls.Add(this.diagramTypesComboBox);
			this.Controls.Add(this.elementTypeLabel);
			this.Controls.Add(this.elementTypeComboBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Location = new System.Drawing.Point(0,0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TaggedValuesForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "TaggedValuesForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
