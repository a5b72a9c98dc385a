using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Svg;

namespace ElleRen.Forms
{
	using Resources = ElleRen.Resources.Properties.Resources;

	/// <summary>
	/// Window with a grid of items, each row's tag its item and its cells edited in place, under a
	/// toolbar that adds and deletes items.
	/// </summary>
	public abstract class ItemGridForm : MainFormChild
	{
		protected readonly FastGrid grid;
		protected readonly GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar toolbar;

		protected ItemGridForm(MainForm mainForm)
			: base(mainForm)
		{
			grid = new FastGrid
			{
				AllowAddNewRow = false,
				AllowMultiSelect = false,
				AllowSort = true,
				Dock = DockStyle.Fill,
				FixedRows = 1,
				FixedColumns = 0,
				DefaultRowHeight = 25,
				Name = "grid"
			};
			grid.CellEdited += (s, e) => OnCellEdited(grid.Data.GetRow(e.RowIndex).Tag, grid.Data.GetColumn(e.ColumnIndex)?.Name, (e.NewValue ?? "").ToString());
			Controls.Add(grid);
			ClientSize = new Size(642, 517);

			toolbar = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar
			{
				Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer,
				Localizer = Localizer.Instance.GetLocalizer(this),
				AutoHeight = true,
				Dock = DockStyle.Top
			};
			Controls.Add(toolbar);
			toolbar.AddButton("Add", SvgIcon.FromBytes(Resources.Add1), new ItemEventHandler((s, e) => AddItem()), true);
			toolbar.AddButton("Delete", SvgIcon.FromBytes(Resources.Delete1), new ItemEventHandler((s, e) => DeleteCurrentItem()), true);
		}

		protected SpecializedLocalizer FormLocalizer => Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");

		/// <summary>The item of the current row; null when no item row is current (row 0 is the header).</summary>
		protected object CurrentItem => grid.CurrentRowIndex > 0 ? grid.CurrentRow?.Tag : null;

		protected abstract void AddItem();

		/// <summary>Removes the item from its list; the row goes once the user confirms.</summary>
		protected abstract void RemoveItem(object item);

		protected abstract string GetName(object item);

		/// <summary>Writes an edited cell's text into the item of its row.</summary>
		protected abstract void OnCellEdited(object item, string columnName, string text);

		private void DeleteCurrentItem()
		{
			object item = CurrentItem;
			if (item != null && Localizer.Instance.ShowLocalizedMessageBox("DeleteItem", GetName(item),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				RemoveItem(item);
				grid.RemoveRow(grid.CurrentRow);
			}
		}
	}
}
