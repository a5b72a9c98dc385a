/*
 * Builds a grid with one row per given column, each row tagged with its definition. The Add and
 * Remove buttons change the rows. Definitions then reads them back into a new list, starting each
 * entry from a clone of its row's tagged definition.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastGrid;
using ElleRen.Core.Projecting.Reports;

namespace ElleRen.Forms.ElementBrowser
{
	/// <summary>
	/// Edits the custom columns of a report: each row is a column's header and the expression
	/// that gives its values; rows are added and removed with the buttons. A kept column keeps its
	/// width and sort direction.
	/// </summary>
	public class ColumnsForm : DialogForm
	{
		private const string NameColumn = "Name";
		private const string DefinitionColumn = "Definition";
		private FastGrid columnsGrid;
		private Button addButton;
		private Button removeButton;
		private Button okButton;
		private Button cancelButton;

		public override string LocalizedFormName => "ColumnsForm";

		/// <summary>
		/// The columns as edited; rows with no expression are left out.
		/// </summary>
		public List<ColumnDefinition> Definitions
		{
			get
			{
				// The fixed header row is skipped. A blank expression is dropped only here, so the
				// grid itself can still hold such rows.
				return columnsGrid.Data.Rows.Where(row => !row.IsFixed())
					.Select(row => ToDefinition(row))
					.Where(definition => !string.IsNullOrWhiteSpace(definition.Definition))
					.ToList();
			}
		}

		/// <summary>
		/// Null gives an empty list.
		/// </summary>
		public ColumnsForm(List<ColumnDefinition> definitions)
		{
			InitializeComponent();
			InitializeScalingAndTheme();
			ApplyLocalization();
			columnsGrid.AddEditableColumn(NameColumn, "##Name", 150);
			columnsGrid.AddEditableColumn(DefinitionColumn, "##Definition", 300);
			// One fixed row heads the grid; Definitions and RemoveButton_Click skip every row for
			// which IsFixed holds.
			columnsGrid.FixedRows = 1;
			// Each row's tag is the given definition, which ToDefinition later clones.
			foreach (ColumnDefinition definition in definitions ?? new List<ColumnDefinition>())
				columnsGrid.AddRow(new object[] { definition.Name, definition.Definition }, definition);
		}

		private static ColumnDefinition ToDefinition(GridRow row)
		{
			// A cell that holds no string reads as "" rather than null.
			string name = row.GetCell(NameColumn).Value as string ?? "";
			string expression = row.GetCell(DefinitionColumn).Value as string ?? "";
			// A column that was there keeps its width and sort direction.
			ColumnDefinition result = (row.Tag as ColumnDefinition)?.Clone() ?? new ColumnDefinition(name, expression);
			// The cell texts overwrite the name and expression of the clone; its other settings
			// stay.
			result.Name = name;
			result.Definition = expression;
			return result;
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			// A new row has no tag, so ToDefinition builds a fresh definition for it; left with an
			// empty expression it is dropped.
			columnsGrid.AddRowAndEdit(new object[] { "", "" });
		}

		private void RemoveButton_Click(object sender, EventArgs e)
		{
			// Nothing happens without a current row or when the header row is current.
			if (columnsGrid.CurrentRow != null && !columnsGrid.CurrentRow.IsFixed())
				columnsGrid.RemoveRow(columnsGrid.CurrentRow);
		}

		private void InitializeComponent()
		{
			columnsGrid = new FastGrid { Name = "columnsGrid", FixedColumns = 0, AllowAddNewRow = false, AllowMultiSelect = false, Location = new Point(12, 12), Size = new Size(460, 250) };
			columnsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			addButton = new Button { Name = "addButton", Text = "##Add", Location = new Point(12, 272), Size = new Size(75, 25) };
			removeButton = new Button { Name = "removeButton", Text = "##Remove", Location = new Point(93, 272), Size = new Size(75, 25) };
			okButton = new Button { Name = "okButton", Text = "##OK", DialogResult = DialogResult.OK, Location = new Point(316, 272), Size = new Size(75, 25) };
			cancelButton = new Button { Name = "cancelButton", Text = "##Cancel", DialogResult = DialogResult.Cancel, Location = new Point(397, 272), Size = new Size(75, 25) };
			addButton.Anchor = removeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			okButton.Anchor = cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			addButton.Click += AddButton_Click;
			removeButton.Click += RemoveButton_Click;
			SuspendLayout();
			CancelButton = cancelButton;
			ClientSize = new Size(484, 309);
			Controls.AddRange(new Control[] { columnsGrid, addButton, removeButton, okButton, cancelButton });
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ColumnsForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "##Columns";
			ResumeLayout(false);
		}
	}
}
