using System.Collections.Generic;
using System.ComponentModel;
using ElleRen.ProjectManagement.Data;

namespace ElleRen.Forms.ProjectManagement
{
	/// <summary>
	/// Window that lists named items of the project-management data (sprints, products ...) in a
	/// grid whose Name column is edited in place; items are added and deleted from the toolbar.
	/// </summary>
	public abstract class NamedItemsManagementForm<T> : ItemGridForm where T : class, new()
	{
		private ManagementData data;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ManagementData Data
		{
			get { return data; }
			set
			{
				data = value;
				BindData();
			}
		}

		protected NamedItemsManagementForm(MainForm mainForm, ManagementData data)
			: base(mainForm)
		{
			grid.AddEditableColumn("Name", FormLocalizer.Get("Name", true), 250);
			Data = data;
		}

		/// <summary>
		/// The list of the data that this window edits.
		/// </summary>
		protected abstract List<T> GetItems(ManagementData data);

		protected abstract string GetName(T item);

		protected abstract void SetName(T item, string name);

		private void BindData()
		{
			grid.ClearNonFixedRows();
			foreach (T item in GetItems(data))
				grid.AddRow(new object[] { GetName(item) }, item);
		}

		protected override void AddItem()
		{
			var item = new T();
			GetItems(data).Add(item);
			grid.AddRow(new object[] { GetName(item) }, item);
		}

		protected override void RemoveItem(object item) => GetItems(data).Remove((T)item);

		protected override string GetName(object item) => GetName((T)item);

		protected override void OnCellEdited(object item, string columnName, string text)
		{
			if (item is T namedItem)
				SetName(namedItem, text);
		}
	}
}
