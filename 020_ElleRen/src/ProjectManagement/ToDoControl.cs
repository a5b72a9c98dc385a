using System;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.Projecting.Management;
using ElleRen.Core.Utils;
using ElleRen.Localization;
using ElleRen.Properties;
using ElleRen.ProjectManagement.Data;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;

namespace ElleRen.ProjectManagement
{
	public partial class ToDoControl : UserControl, ILocalizable
	{
		#region Properties
		public string LocalizedFormName
		{
			get { return "ToDoControl"; }
		}

		private ManagementData data = null;

		/// <summary>
		/// Gets or sets the data to bind this control too.
		/// </summary>
		public ManagementData Data
		{
			get { return data; }
			set
			{
				data = value;
				// BindData only appends rows and never clears the grid, so assigning Data again
				// adds the new items after the rows already shown.
				BindData();
			}
		}
		#endregion

		#region Constructors & Destructors
		public ToDoControl()
		{
			InitializeComponent();
			mainToolStrip.Renderer = ApplicationInfo.DefaultToolStripRenderer;
			// initialize grids
			InitializeGrid();

			// apply localization
			ApplyLocalization();
		}
		#endregion

		#region ILocalizable Members
		/// <summary>
		/// Applies the localization to the tool strip buttons.
		/// </summary>
		public void ApplyLocalization()
		{
			SpecializedLocalizer tmpLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");
			tmpLocalizer.Localize("AddToDo", addToDoToolStripButton);
			tmpLocalizer.Localize("EditToDo", editToDoToolStripButton);
			tmpLocalizer.Localize("DeleteToDo", deleteToDoToolStripButton);
		}
		#endregion

		/// <summary>
		/// Initalizes the grid.
		/// </summary>
		private void InitializeGrid()
		{
			SpecializedLocalizer tmpLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");
			GridColumn tmpCompletedColumn = toDoGrid.AddColumn("Completed", tmpLocalizer.Get("Completed"), typeof(bool));
			tmpCompletedColumn.IsEditable = true;
			tmpCompletedColumn.Width = 35;
			toDoGrid.AddEditableColumn("Priority", tmpLocalizer.Get("Priority"), 50);
			toDoGrid.AddEditableColumn("ToDoText", tmpLocalizer.Get("ToDoText"), 300);
			GridColumn tmpEndDateColumn = toDoGrid.AddEditableColumn("EndDate", tmpLocalizer.Get("EndDate"), 100);
			tmpEndDateColumn.EditorType = ValueEditorType.DateTimePicker;
			tmpEndDateColumn.Type = typeof(DateTime?);
			toDoGrid.AddColumn("Created", tmpLocalizer.Get("Created"), 100);
			toDoGrid.AddColumn(new GridColumn(toDoGrid.Data, "ToDo", "ToDo", false));
		}

		private void BindData()
		{
			if (data == null)
			{
				return;
			}
			foreach (ToDoItem tmpItem in data.ToDoItems)
			{
				toDoGrid.AddRow(ConvertToGridRow(tmpItem));
			}
		}

		private void addToDoToolStripButton_Click(object sender, EventArgs e)
		{
			// The new item joins the data list and the grid only when the dialog returns OK.
			ToDoEditorForm tmpForm = new ToDoEditorForm(data);
			if (tmpForm.ShowDialog(this) == DialogResult.OK)
			{
				data.ToDoItems.Add(tmpForm.ToDoItem);
				toDoGrid.AddRow(ConvertToGridRow(tmpForm.ToDoItem));
			}
		}

		private GridRow ConvertToGridRow(ToDoItem toDoItem)
		{
			GridRow tmpRow = new GridRow(toDoGrid.Data);
			tmpRow.SetValues(
				toDoItem.IsCompleted,
				toDoItem.Priority + " %",
				StringUtils.AdjustToOneLine(toDoItem.Text),
				toDoItem.EndDate,
				toDoItem.Created,
				toDoItem);
			return tmpRow;
		}

		private void ToDoControl_Load(object sender, EventArgs e)
		{
		}

		private void editToDoToolStripButton_Click(object sender, EventArgs e)
		{
			if (toDoGrid.CurrentRow != null)
			{
				ToDoItem tmpItem = GetCurrentToDoItem();
				ToDoEditorForm tmpForm = new ToDoEditorForm(tmpItem);
				tmpForm.ShowDialog(this);
				if (tmpForm.DialogResult == DialogResult.OK)
				{
					// On OK, the row at the current index is rebuilt from the form's item, so the
					// grid shows the edited values.
					toDoGrid.UpdateRow(toDoGrid.CurrentRowIndex, ConvertToGridRow(tmpForm.ToDoItem));
				}
			}
		}

		private void deleteToDoToolStripButton_Click(object sender, EventArgs e)
		{
			if (toDoGrid.CurrentRow != null)
			{
				ToDoItem tmpItem = GetCurrentToDoItem();
				// The prompt shows the item's text on one line, truncated to 30 characters.
				if (Localizer.Instance.ShowLocalizedMessageBox("DeleteToDo",
					StringUtils.Truncate(StringUtils.AdjustToOneLine(tmpItem.Text), 30),
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The item is removed from the data list first, and then its row is removed
					// from the grid.
					data.ToDoItems.Remove(tmpItem);
					toDoGrid.Data.RemoveRow(toDoGrid.CurrentRow);
				}
			}
		}

		private ToDoItem GetCurrentToDoItem()
		{
			if (toDoGrid.CurrentRow != null)
			{
				return (ToDoItem)toDoGrid.CurrentRow.GetCell("ToDo").Value;
			}
			return null;
		}

		private void toDoGrid_CellEdited(object sender, CellEditedEventArgs e)
		{
			ToDoItem tmpItem = GetCurrentToDoItem();
			if (tmpItem != null)
			{
				// After any cell edit, all four editable cells of the current row are copied back
				// into the item. For Priority, "40 %" loses its "%" and spaces, giving "40" for
				// parsing.
				tmpItem.IsCompleted = (bool)toDoGrid.Data.GetCell("Completed",
					toDoGrid.CurrentRowIndex).Value;
				tmpItem.Priority = Parsers.ParseInt((string)toDoGrid.Data.GetCell("Priority",
					toDoGrid.CurrentRowIndex).Value.ToString().Replace("%", "").Trim(), 0);
				tmpItem.EndDate = (DateTime?)toDoGrid.Data.GetCell("EndDate",
					toDoGrid.CurrentRowIndex).Value;
				tmpItem.Text = (string)toDoGrid.Data.GetCell("ToDoText",
					toDoGrid.CurrentRowIndex).Value;

				// The row is rebuilt from the item so that values are redisplayed in the usual
				// format, such as the " %" suffix on Priority.
				toDoGrid.UpdateRow(toDoGrid.CurrentRowIndex, ConvertToGridRow(tmpItem));
			}
		}
	}
}
