/*
 * Edits the sample data rows of an ERD entity in a grid on the item properties form. LoadElement
 * must run first: it stores the entity, builds one editable column per attribute between a fixed
 * leading column and a hidden column holding the source row, and adds one grid row per existing
 * data row. GetSaveCommand reads the grid back in display order, turns each grid row into a new
 * data row paired with the row it was loaded from, and wraps the pairs in a
 * SetErdEntityDataCommand. The buttons add, remove and reorder rows, and grid changes go to
 * FieldValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarreTix.Controls.FastGrid;
using GarreTix.Localization;

using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties
{
	public class EntityDataControl : PropertiesEditorPage, ILocalizable
	{
		/// <summary>
		/// Set by LoadElement; GetGridRow and GetEntityDataRow both read its attributes or data, so
		/// they need a loaded entity.
		/// </summary>
		private ErdEntity entity;
		/// <summary>
		/// Hidden last column whose cells hold the ErdEntityDataRow each grid row was built from;
		/// GetSaveCommand reads it back.
		/// </summary>
		private GridColumn rowColumn;

		private IContainer components;
		private FastGrid dataGrid;
		private Button rowMoveUpButton;
		private Button rowMoveDownButton;
		private Button removeButton;
		private Button addButton;

		public EntityDataControl(ItemPropertiesForm form, Project project)
			: base(form, project)
		{
			InitializeComponent();
			ApplyLocalization();
		}

		private void InitializeGrid()
		{
			// The leading column stays fixed as a row header; GetGridRow puts null in it, so
			// attribute values start at column index 1.
			dataGrid.Data.FixedColumns = 1;

			dataGrid.Data.Columns[0].BasicWidth = 20;

			for (int i = 0; i < entity.Attributes.Count; i++)
			{
				ErdEntityAttribute attribute = entity.Attributes[i];

				// The attribute stored in Tag is how GetEntityDataRow tells attribute columns
				// apart from the header and hidden columns.
				GridColumn column = new GridColumn(dataGrid.Data, "AttributeColumn" + i, attribute.Name);
				column.Tag = attribute;

				column.IsEditable = true;

				dataGrid.AddColumn(column);
			}

			rowColumn = new GridColumn(dataGrid.Data, "Row", "Row");
			rowColumn.Visible = false;

			dataGrid.AddColumn(rowColumn);
		}


		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			return LoadElement(item.ModelElement);
		}

		protected override bool LoadElement(IModelElement item)
		{
			entity = (ErdEntity)item;


			InitializeGrid();


			if (entity.Data != null)
			{
				foreach (ErdEntityDataRow row in entity.Data.Rows)
				{
					dataGrid.AddRow(GetGridRow(row), false);
				}
			}

			return true;
		}


		/// <summary>
		/// No command is built for a diagram element; the model-element overload does the saving.
		/// </summary>
		public override GarreTix.Common.Commands.Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			return null;
		}

		public override GarreTix.Common.Commands.Command GetSaveCommand(ref IModelElement item)
		{
			ErdEntity relationship = (ErdEntity)item;

			List<ErdEntityDataRow> rows = new List<ErdEntityDataRow>();
			Dictionary<ErdEntityDataRow, ErdEntityDataRow> oldRows = new Dictionary<ErdEntityDataRow, ErdEntityDataRow>();

			// Starts at 1 to skip the fixed header row, since FixedRows is 1; rows are taken in
			// current grid order, which sorting and the move buttons can change.
			for (int i = 1; i < dataGrid.Data.Rows.Count; i++)
			{
				GridRow row = dataGrid.Data.Rows[i];
				ErdEntityDataRow erdRow = GetEntityDataRow(row);

				ErdEntityDataRow oldRow = (ErdEntityDataRow)row.GetCell(rowColumn).Value;

				rows.Add(erdRow);
				// Each newly built row is keyed to the row held in the hidden column of the same
				// grid row.
				oldRows.Add(erdRow, oldRow);
			}

			return new SetErdEntityDataCommand(relationship, oldRows);
		}


		private GridRow GetGridRow(ErdEntityDataRow row)
		{
			GridRow gridRow = new GridRow(dataGrid.Data);

			List<object> values = row.GetValues(entity.Attributes).Select(x => (object)x).ToList();

			// Example: with attributes Id and Name, the array becomes null, the Id value, the Name
			// value, then the row itself, matching the header, attribute and hidden columns in
			// order.
			values.Insert(0, null);
			values.Add(row);

			gridRow.SetValues(values.ToArray());
			gridRow.Tag = row;

			return gridRow;
		}

		private ErdEntityDataRow GetEntityDataRow(GridRow row)
		{
			ErdEntityDataRow dataRow = new ErdEntityDataRow(entity.Data);

			foreach (GridColumn column in dataGrid.Data.Columns)
			{
				ErdEntityAttribute attribute = column.Tag as ErdEntityAttribute;

				if (attribute != null)
				{
					object value = row.GetCell(column).Value;

					string stringValue = null;

					// An empty cell stays null rather than becoming an empty string; any other
					// value is stored as its ToString text.
					if (value != null)
					{
						stringValue = value.ToString();
					}

					dataRow.SetValue(attribute, stringValue);
				}
			}

			return dataRow;
		}



		private void addButton_Click(object sender, EventArgs e)
		{
			dataGrid.AddNewRow();
		}


		private object[] GetRowFromEntityAttribute(ErdEntityAttribute attribute)
		{
			if (attribute != null)
			{
				return new object[] { null,	attribute.IsPrimaryKey, attribute.IsForeignKey,	attribute.Name,	attribute.Type,
									  attribute.TypeSize, attribute.IsNullable, attribute.IsAutoIncrement, attribute.Description, attribute.DefaultValue, attribute };
			}
			else return null;
		}



		private void removeButton_Click(object sender, EventArgs e)
		{
			dataGrid.RemoveSelectedRows();
		}


		#region ILocalizable Members

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer lx = Localizer.Instance.GetControlLocalizer(this);
			lx.AutoLocalizeControl(this);
			return lx;
		}

		public string LocalizedFormName
		{
			get { return "ErdEntityData"; }
		}

		#endregion

		private void rowMoveDownButton_Click(object sender, EventArgs e)
		{
			dataGrid.MoveDownSelectedRows();
		}

		private void rowMoveUpButton_Click(object sender, EventArgs e)
		{
			dataGrid.MoveUpSelectedRows();
		}

		private void dataGrid_DataChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		public GridColumn column { get; set; }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid allows adding, multi-selecting and sorting rows, and its DataChanged event and
		/// the four button clicks are wired to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			dataGrid = new FastGrid();
			rowMoveUpButton = new Button();
			rowMoveDownButton = new Button();
			removeButton = new Button();
			addButton = new Button();
			SuspendLayout();

			dataGrid.AllowAddNewRow = true;
			dataGrid.AllowColumnDrag = false;
			dataGrid.AllowMultiSelect = true;
			dataGrid.AllowRowDrag = false;
			dataGrid.AllowRowResizing = false;
			dataGrid.AllowSort = true;
			dataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			dataGrid.BackColor = SystemColors.Window;
			dataGrid.CurrentColumnIndex = -1;
			dataGrid.CurrentRowIndex = -1;
			dataGrid.DefaultRowHeight = 20;
			dataGrid.EditStyle = EditStyle.Click;
			dataGrid.ExtendLastColumn = false;
			dataGrid.FixedCellEditStyle = EditStyle.None;
			dataGrid.FixedColumns = 0;
			dataGrid.FixedRows = 1;
			dataGrid.Location = new Point(6, 3);
			dataGrid.Name = "dataGrid";
			dataGrid.OffsetX = 0;
			dataGrid.OffsetY = 0;
			dataGrid.Size = new Size(364, 306);
			dataGrid.TabIndex = 11;
			dataGrid.VerticalTextInColumns = false;
			dataGrid.Zoom = 1f;
			dataGrid.DataChanged += new EventHandler(dataGrid_DataChanged);

			rowMoveUpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			rowMoveUpButton.Image = global::ElleRen.Properties.Resources.MoveUp;
			rowMoveUpButton.Location = new Point(425, 286);
			rowMoveUpButton.Name = "rowMoveUpButton";
			rowMoveUpButton.Size = new Size(44, 23);
			rowMoveUpButton.TabIndex = 13;
			rowMoveUpButton.UseVisualStyleBackColor = true;
			rowMoveUpButton.Click += new EventHandler(rowMoveUpButton_Click);

			rowMoveDownButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			rowMoveDownButton.Image = global::ElleRen.Properties.Resources.MoveDown;
			rowMoveDownButton.Location = new Point(376, 286);
			rowMoveDownButton.Name = "rowMoveDownButton";
			rowMoveDownButton.Size = new Size(44, 23);
			rowMoveDownButton.TabIndex = 12;
			rowMoveDownButton.UseVisualStyleBackColor = true;
			rowMoveDownButton.Click += new EventHandler(rowMoveDownButton_Click);

			removeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			removeButton.Location = new Point(376, 32);
			removeButton.Name = "removeButton";
			removeButton.Size = new Size(93, 23);
			removeButton.TabIndex = 10;
			removeButton.Text = "##Remove";
			removeButton.UseVisualStyleBackColor = true;
			removeButton.Click += new EventHandler(removeButton_Click);

			addButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			addButton.Location = new Point(376, 3);
			addButton.Name = "addButton";
			addButton.Size = new Size(93, 23);
			addButton.TabIndex = 8;
			addButton.Text = "##Add";
			addButton.UseVisualStyleBackColor = true;
			addButton.Click += new EventHandler(addButton_Click);

			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(rowMoveUpButton);
			Controls.Add(rowMoveDownButton);
			Controls.Add(dataGrid);
			Controls.Add(removeButton);
			Controls.Add(addButton);
			Name = "EntityDataControl";
			Size = new Size(472, 312);
			ResumeLayout(false);
		}
	}
}
