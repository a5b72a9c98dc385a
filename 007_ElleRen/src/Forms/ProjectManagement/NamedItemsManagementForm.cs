using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.ProjectManagement.Data;
using ElleRen.Svg;

namespace ElleRen.Forms.ProjectManagement
{
	using Resources = ElleRen.Resources.Properties.Resources;

	/// <summary>
	/// Window that lists named items of the project-management data (sprints, products ...) in a
	/// grid whose Name column is edited in place; items are added and deleted from the toolbar.
	/// </summary>
	public abstract class NamedItemsManagementForm<T> : MainFormChild where T : class, new()
	{
		private const string ItemColumnName = "Item";
		private readonly FastGrid grid;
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
			grid = new FastGrid
			{
				AllowAddNewRow = false,
				AllowMultiSelect = false,
				AllowSort = true,
				Dock = DockStyle.Fill,
				FixedRows = 1,
				DefaultRowHeight = 25,
				Name = "grid"
			};
			grid.CellEdited += Grid_CellEdited;
			Controls.Add(grid);
			ClientSize = new Size(642, 517);

			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");
			grid.AddEditableColumn("Name", localizer.Get("Name", true), 250);
			// Hidden column that holds the item behind each row.
			grid.AddColumn(new GridColumn(grid.Data, ItemColumnName, ItemColumnName, false));

			var toolbar = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar
			{
				Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer,
				Localizer = Localizer.Instance.GetLocalizer(this),
				AutoHeight = true,
				Dock = DockStyle.Top
			};
			Controls.Add(toolbar);
			toolbar.AddButton("Add", SvgIcon.FromBytes(Resources.Add1), new ItemEventHandler(AddButton_Click), true);
			toolbar.AddButton("Delete", SvgIcon.FromBytes(Resources.Delete1), new ItemEventHandler(DeleteButton_Click), true);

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
				grid.AddRow(GetName(item), item);
		}

		private T GetCurrentItem()
		{
			// Row 0 is the fixed header row.
			if (grid.CurrentRow != null && grid.CurrentRowIndex > 0)
				return (T)grid.CurrentRow.GetCell(ItemColumnName).Value;
			return null;
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			var item = new T();
			GetItems(data).Add(item);
			grid.AddRow(GetName(item), item);
		}

		private void DeleteButton_Click(object sender, EventArgs e)
		{
			T item = GetCurrentItem();
			if (item != null && Localizer.Instance.ShowLocalizedMessageBox("DeleteItem", GetName(item),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				GetItems(data).Remove(item);
				grid.Data.RemoveRow(grid.CurrentRow);
			}
		}

		private void Grid_CellEdited(object sender, CellEditedEventArgs e)
		{
			T item = GetCurrentItem();
			if (item != null)
				SetName(item, (e.NewValue ?? "").ToString());
		}
	}
}
