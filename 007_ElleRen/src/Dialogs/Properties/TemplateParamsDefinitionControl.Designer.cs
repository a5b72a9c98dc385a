#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagrams;

using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using ElleRen.Core.DiagramItems.UmlObjects;

#endregion

namespace ElleRen.Dialogs.Properties
{
	public class TemplateParamsDefinitionControl
		: PropertiesEditorPage
	{
		private GridColumn defaultValueColumn;
		private GridColumn defaultValueInstanceColumn;
		private GridColumn kindColumn;
		private GridColumn kindInstanceColumn;
		private GridColumn nameColumn;
		private GridColumn templateParameterColumn;
		private Button removeButton;
		private Button addButton;
		private Button moveUpButton;
		private Button moveDownButton;
		private FastGrid templateParamsGrid;

		public string LocalizedFormName {
			get => "TemplateParamsDefinitionForm";
		}

		private System.ComponentModel.IContainer components = null;

		public TemplateParamsDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
		{
			InitializeComponent();
			InitializeGrids();
			ApplyLocalization();
			InitializeTypes();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SetButtonImages();
		}

		private void SetButtonImages() {
			ControlUtils.SetButtonImage(moveDownButton, global::ElleRen.Resources.Properties.Resources.Down1, this);
			ControlUtils.SetButtonImage(moveUpButton, global::ElleRen.Resources.Properties.Resources.Up1, this);
		}

		private void InitializeGrids()
		{
			InitializeTemplateParamsGrid();
		}

		private void InitializeTemplateParamsGrid()
		{
			templateParamsGrid.Data.FixedColumns = 1;
			templateParamsGrid.Data.Columns[0].BasicWidth = 20;
			nameColumn = new GridColumn(templateParamsGrid.Data, "Name", "");
			nameColumn.IsEditable = true;
			nameColumn.EditorType = ValueEditorType.TextBox;
			templateParamsGrid.Data.AddColumn(nameColumn);
			kindColumn = new GridColumn(templateParamsGrid.Data, "Type", "");
			kindColumn.IsEditable = true;
			kindColumn.EditorType = ValueEditorType.TextBox;
			templateParamsGrid.Data.AddColumn(kindColumn);
			kindInstanceColumn = new GridColumn(templateParamsGrid.Data, "", "");
			kindInstanceColumn.BasicWidth = 20;
			kindInstanceColumn.IsEditable = true;
			kindInstanceColumn.IsResizable = true;
			kindInstanceColumn.EditorType = ValueEditorType.Button;
			templateParamsGrid.Data.AddColumn(kindInstanceColumn);
			defaultValueColumn = new GridColumn(templateParamsGrid.Data, "DefaultValue", "");
			defaultValueColumn.IsEditable = true;
			defaultValueColumn.EditorType = ValueEditorType.TextBox;
			templateParamsGrid.Data.AddColumn(defaultValueColumn);
			defaultValueInstanceColumn = new GridColumn(templateParamsGrid.Data, "", "");
			defaultValueInstanceColumn.BasicWidth = 20;
			defaultValueInstanceColumn.IsEditable = true;
			defaultValueInstanceColumn.IsResizable = true;
			defaultValueInstanceColumn.EditorType = ValueEditorType.Button;
			templateParamsGrid.Data.AddColumn(defaultValueInstanceColumn);
			templateParameterColumn = new GridColumn(templateParamsGrid.Data, "TemplateParameter", "");
			templateParameterColumn.Visible = false;
			templateParamsGrid.Data.AddColumn(templateParameterColumn);
		}

		private void InitializeTypes()
		{
		}

		public SpecializedLocalizer ApplyLocalization() {
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");
			nameColumn.Header = localizer.Get("NameColumn", true);
			kindColumn.Header = localizer.Get("KindColumn", true);
			defaultValueColumn.Header = localizer.Get("DefaultValueColumn", true);
			SpecializedLocalizer baseLocalizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");
			baseLocalizer.Localize("Add", addButton);
			baseLocalizer.Localize("Remove", removeButton);
			return localizer;
		}

		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			return LoadElement(item.ModelElement);
		}

		protected override bool LoadElement(IModelElement item)
		{
			UmlClass modelElement = (UmlClass) item;
			foreach (UmlTemplateParameter parameter in modelElement.TemplateParameters)
			{
				var param = new UmlTemplateParameterField(parameter);
				AddTemplateParamToGrid(param, param);
			}

			if (templateParamsGrid.Data.Rows.Count > 1)
				templateParamsGrid.CurrentRowIndex = 1;

			SetButtons();
			return true;
		}

		public override Command GetSaveCommand(ref IConcreteDiagramElement item) {
			return null;
		}

		public override Command GetSaveCommand(ref IModelElement item) {
			UmlClass umlClass = (UmlClass) item;
			var allCommands = new List<Command>();
			var newToOldMapping = CreateNewToOldParametersMapping();
			allCommands.Add(new ElleRen.Core.Commands.ChangeTemplateParametersCommand(umlClass, newToOldMapping));
			for (int i = 1; i < templateParamsGrid.Data.Rows.Count; i++) {
				var row = templateParamsGrid.Data.Rows[i];
				if (!row.IsNewRow) {
					object value = row.GetCell(templateParameterColumn).Value;
					if (value is DialogState state) {
						if (state.SaveCommand != null)
							allCommands.Add(state.SaveCommand);
						if (state.OverridenSimpleValues.Count > 0) {
							allCommands.Add(new ElleRen.Core.Commands.SetPropertiesCommand(
							((UmlTemplateParameterField)state.EditedObject).TemplateParameter, 
							new ElleRen.Core.CommandProcessing.PropertiesEditorResult(state.OverridenSimpleValues)));
						}
					}
				}
			}
			return new GarreTix.Common.Commands.CombinedCommand("TemplateParametersChanged", allCommands);
		}

		private Dictionary<UmlTemplateParameterField, UmlTemplateParameterField> CreateNewToOldParametersMapping()
		{
			var result = new Dictionary<UmlTemplateParameterField, UmlTemplateParameterField>();
			for (int i = 1; i < templateParamsGrid.Data.Rows.Count; i++)
			{
				var row = templateParamsGrid.Data.Rows[i];
				if (!row.IsNewRow)
				{
					object value = row.GetCell(templateParameterColumn).Value;
					if (value is DialogState state)
					{
						result.Add((UmlTemplateParameterField) state.EditedObject, (UmlTemplateParameterField) row.Tag);
					}
					else if (value is UmlTemplateParameterField state2)
					{
						result.Add(state2, (UmlTemplateParameterField) row.Tag);
					} else
					{
						var templateDict = GetTemplateParamFromRow(row);
						var umlTemplateParam = new UmlTemplateParameterField(new UmlTemplateParameter(templateDict["Name"]?.ToString()));
						umlTemplateParam.Kind = templateDict["Kind"]?.ToString();
						umlTemplateParam.DefaultValue = templateDict["DefaultValue"]?.ToString();
						result.Add(umlTemplateParam, null);
					}
				}
			}
			return result;
		}

		private Dictionary<string, object> GetTemplateParamFromRow(GridRow row)
		{
			if (row != null && row.Index > 0)
			{
				var dict = new Dictionary<string, object>();
				dict.Add("Name", (string) row.GetCell(nameColumn).Value);
				dict.Add("DefaultValue", row.GetCell(defaultValueInstanceColumn).Value ?? row.GetCell(defaultValueColumn).Value);
				dict.Add("Kind", row.GetCell(kindInstanceColumn).Value ?? row.GetCell(kindColumn).Value);
				return dict;
			}
			else
			{
				return null;
			}
			
		}

		private void addTemplateParamButton_Click(object sender, EventArgs e)
		{

		}

		private void AddTemplateParamToGrid(UmlTemplateParameterField templateParam, UmlTemplateParameterField originalTemplateParam)
		{
			GridRow row = templateParamsGrid.AddRow(false);
			row.SetValues(GetValuesForTemplateParameterGrid(templateParam));
			row.Tag = originalTemplateParam;
			templateParamsGrid.CurrentRowIndex = row.Index;
		}

		private object[] GetValuesForTemplateParameterGrid(UmlTemplateParameterField templateParam)
		{
			return new object[]
			{
				"",
				templateParam.Name,
				templateParam.Kind,
				templateParam.TemplateParameter?.ParameteredElement,
				templateParam.DefaultValue,
				templateParam.TemplateParameter?.DefaultElement,
				templateParam,
				null
			};
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			templateParamsGrid.RemoveSelectedRows();
		}

		private int GetSelectedTemplateParameterIndex()
		{
			if (templateParamsGrid.SelectedRows[0].Tag == null)
				return -1;

			return templateParamsGrid.SelectedRows[0].Index;
		}

		private UmlTemplateParameterField GetSelectedTemplateParameter()
		{
			UmlTemplateParameterField selectedTemplateParameterField = templateParamsGrid.SelectedRows[0].Tag as UmlTemplateParameterField;
			if (selectedTemplateParameterField == null)
				return new UmlTemplateParameterField("");
			return selectedTemplateParameterField;
		}

		private void moveDownButton_Click(object sender, EventArgs e)
		{
			templateParamsGrid.MoveDownSelectedRows();
		}

		private void moveUpButton_Click(object sender, EventArgs e)
		{
			templateParamsGrid.MoveUpSelectedRows();
		}

		private void templateParamsGrid_CellEdited(object sender, CellEditedEventArgs e)
		{
			int index = e.RowIndex;
			SetTemplateParamEditing(index);
		}

		private void SetTemplateParamEditing(int index)
		{
			var dict = GetTemplateParamFromRow(templateParamsGrid.Data.Rows[index]);
			if (templateParamsGrid.Data.Rows[index].GetCell(templateParameterColumn).Value is DialogState d) { 
				d.OverrideValues(dict);
			} else {
				GridRow row = templateParamsGrid.Data.Rows[index];
				if (row != null && row.Tag is UmlTemplateParameterField f)
				{
					var newField = new DialogState(row.Tag as UmlTemplateParameterField);
					newField.OverrideValues(dict);
					row.SetCell(templateParameterColumn, newField);
				}
			}
		}

		private void templateParamsGrid_CurrentRowChanged(object sender, EventArgs e)
		{
			SetButtons();
		}

		private void SetButtons()
		{
			removeButton.Enabled = 
				templateParamsGrid.SelectedRows.Count != 0 &&
				!templateParamsGrid.SelectedRows[0].IsNewRow &&
				!(templateParamsGrid.SelectedRows[0].Index < templateParamsGrid.Data.FixedRows);
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			templateParamsGrid.AddNewRow();
		}

		private void templateParamsGrid_DataChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void templateParamsGrid_ButtonClicked(object sender, GridButtonEventArgs e)
		{
			using (var template_param_picker_form = new Dialogs.Pickers.ProjectItemPickerForm(Project))
			{
				template_param_picker_form.Owner = ParentForm;
				if (template_param_picker_form.ShowDialog() == DialogResult.OK)
				{
					if (e.ColumnIndex == kindInstanceColumn.Index)
					{
						templateParamsGrid.Data.SetCell(kindInstanceColumn, e.RowIndex, template_param_picker_form.SelectedItem);
						templateParamsGrid.Data.SetCell(kindColumn, e.RowIndex, template_param_picker_form.SelectedItem?.ToString());
					}
					else if (e.ColumnIndex == defaultValueInstanceColumn.Index)
					{
						templateParamsGrid.Data.SetCell(defaultValueInstanceColumn, e.RowIndex, template_param_picker_form.SelectedItem);
						templateParamsGrid.Data.SetCell(defaultValueColumn, e.RowIndex, template_param_picker_form.SelectedItem?.ToString());
					}
					SetTemplateParamEditing(e.RowIndex);
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent() {
			removeButton = new System.Windows.Forms.Button();
			addButton = new System.Windows.Forms.Button();
			templateParamsGrid = new GarreTix.Controls.FastGrid.FastGrid();
			moveUpButton = new System.Windows.Forms.Button();
			moveDownButton = new System.Windows.Forms.Button();
			SuspendLayout();
			// 
			// removeButton
			// 
			removeButton.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			removeButton.Location = new System.Drawing.Point(312, 32);
			removeButton.Name = "removeButton";
			removeButton.Size = new System.Drawing.Size(75, 23);
			removeButton.TabIndex = 3;
			removeButton.Text = "&Remove";
			removeButton.UseVisualStyleBackColor = true;
			removeButton.Click += removeButton_Click;
			// 
			// addButton
			// 
			addButton.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			addButton.Location = new System.Drawing.Point(312, 3);
			addButton.Name = "addButton";
			addButton.Size = new System.Drawing.Size(75, 23);
			addButton.TabIndex = 1;
			addButton.Text = "&Add";
			addButton.UseVisualStyleBackColor = true;
			addButton.Click += addButton_Click;
			// 
			// templateParamsGrid
			// 
			templateParamsGrid.AllowAddNewRow = false;
			templateParamsGrid.AllowColumnDrag = false;
			templateParamsGrid.AllowDeleteRow = false;
			templateParamsGrid.AllowEditing = true;
			templateParamsGrid.AllowMultiSelect = false;
			templateParamsGrid.AllowPasteRows = true;
			templateParamsGrid.AllowRowDrag = false;
			templateParamsGrid.AllowRowResizing = false;
			templateParamsGrid.AllowSort = true;
			templateParamsGrid.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			templateParamsGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
			templateParamsGrid.AutoScrollAreaSize = 20;
			templateParamsGrid.BackColor = System.Drawing.SystemColors.Window;
			templateParamsGrid.BorderColor = System.Drawing.SystemColors.WindowFrame;
			templateParamsGrid.CheckOnlyOnExactClick = false;
			templateParamsGrid.ColumnAutoSize = false;
			templateParamsGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
			templateParamsGrid.DefaultRowHeight = 25;
			templateParamsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Always;
			templateParamsGrid.EvenRowColor = System.Drawing.Color.FromArgb(20, 0, 0, 0);
			templateParamsGrid.ExtendLastColumn = false;
			templateParamsGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
			templateParamsGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
			templateParamsGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Never;
			templateParamsGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
			templateParamsGrid.FixedColumns = 0;
			templateParamsGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
			templateParamsGrid.FixedRows = 1;
			templateParamsGrid.ForeColor = System.Drawing.SystemColors.WindowText;
			templateParamsGrid.IconColor = System.Drawing.SystemColors.WindowText;
			templateParamsGrid.Location = new System.Drawing.Point(3, 3);
			templateParamsGrid.Name = "templateParamsGrid";
			templateParamsGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
			templateParamsGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
			templateParamsGrid.OffsetOnlyTreeColumn = false;
			templateParamsGrid.SelectedArrowColor = System.Drawing.Color.Black;
			templateParamsGrid.ShowColumnLines = true;
			templateParamsGrid.ShowRowLines = true;
			templateParamsGrid.Size = new System.Drawing.Size(303, 333);
			templateParamsGrid.SymbolColor = System.Drawing.Color.Black;
			templateParamsGrid.TabIndex = 8;
			templateParamsGrid.VerticalTextInColumns = false;
			templateParamsGrid.DataChanged += templateParamsGrid_DataChanged;
			templateParamsGrid.CurrentRowChanged += templateParamsGrid_CurrentRowChanged;
			templateParamsGrid.CellEdited += templateParamsGrid_CellEdited;
			templateParamsGrid.ButtonClicked += templateParamsGrid_ButtonClicked;
			// 
			// moveUpButton
			// 
			moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			moveUpButton.Location = new System.Drawing.Point(312, 284);
			moveUpButton.Name = "moveUpButton";
			moveUpButton.Size = new System.Drawing.Size(35, 23);
			moveUpButton.TabIndex = 7;
			moveUpButton.UseVisualStyleBackColor = true;
			moveUpButton.Click += moveUpButton_Click;
			// 
			// moveDownButton
			// 
			moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			moveDownButton.Location = new System.Drawing.Point(312, 313);
			moveDownButton.Name = "moveDownButton";
			moveDownButton.Size = new System.Drawing.Size(35, 23);
			moveDownButton.TabIndex = 6;
			moveDownButton.UseVisualStyleBackColor = true;
			moveDownButton.Click += moveDownButton_Click;
			// 
			// TemplateParamsDefinitionControl
			// 
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			BackColor = System.Drawing.Color.Transparent;
			Controls.Add(templateParamsGrid);
			Controls.Add(moveUpButton);
			Controls.Add(moveDownButton);
			Controls.Add(addButton);
			Controls.Add(removeButton);
			Name = "TemplateParamsDefinitionControl";
			Size = new System.Drawing.Size(390, 336);
			ResumeLayout(false);
		}
	}
}
