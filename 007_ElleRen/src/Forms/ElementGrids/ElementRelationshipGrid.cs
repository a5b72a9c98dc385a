/*
 * Shows a square matrix of the project's model elements, where each element has one column and one
 * row and a boolean cell marks whether the row element is connected with the column element.
 * Setting Project loads the elements, builds the grid and subscribes to the project's executed,
 * undone and redone command events. Those events rebuild the grid at once if the control sits in
 * the active form. Otherwise they set a flag that TryToUpdate consumes later. Every rebuild runs
 * InitializeGrid for the columns and then BindGrid for the rows.
 */
using GarreTix.Common.Gui.Utils;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using ElleRen.Printing.Tables;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ElleRen.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Forms.ElementGrids
{
	public class ElementRelationshipGrid : UserControl, ILocalizable
	{
		private BetterToolbar mainToolbar;
		private Item chooseElementsButton;
		private Item chooseDiagramsButton;
		private Item refreshButton;
		private Item exportButton;
		private Item printButton;
		private FastGrid grid;
		private Project project;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Project Project
		{
			get
			{
				return project;
			}
			set
			{
				project = value;
				// The project is dereferenced here, so assigning null throws before any event
				// subscription.
				elements = this.project.GetElements(true, true, true, null);

				UpdateContent();

				project.CommandExecuted += new GarreTix.Common.Commands.CommandStack.ExecutedEventHandler(project_CommandExecuted);
				project.CommandUndone += new GarreTix.Common.Commands.CommandStack.ExecutedEventHandler(project_CommandUndone);
				project.CommandRedone += new GarreTix.Common.Commands.CommandStack.ExecutedEventHandler(project_CommandRedone);
			}
		}
		/// <summary>
		/// This list fixes both the column order and the row order, so the matrix is always n by n;
		/// for example, 3 elements give 3 data rows and 4 columns including the name column.
		/// </summary>
		private List<IModelElement> elements = new List<IModelElement>();
		/// <summary>
		/// Passed to ElementGridUtils.UpdateElements together with the current and the picked
		/// elements, whenever the picker dialog is confirmed.
		/// </summary>
		private List<IModelElement> removedElements = new List<IModelElement>();
		/// <summary>
		/// Set when a command arrives while the control's form is not active, so the costly rebuild
		/// waits until TryToUpdate runs.
		/// </summary>
		private bool updateOnActivation = false;

		/// <summary>
		/// At this point elements is still empty, so the grid holds only the header row and the
		/// name column until Project is set.
		/// </summary>
		public ElementRelationshipGrid()
		{
			InitializeComponent();

			//Initialize the grid.
			InitializeGrid();

			//Localize all the controls on this form.
			ApplyLocalization();

			//Initialize the toolbar.
			InitializeToolbar();
		}

		private void InitializeToolbar()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);
			mainToolbar = new BetterToolbar();
			mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			mainToolbar.Localizer = localizer;
			mainToolbar.AutoHeight = true;
			mainToolbar.Dock = DockStyle.Top;
			mainToolbar.Visible = true;
			Controls.Add(mainToolbar);

			chooseElementsButton = mainToolbar.AddButton("ChooseElements", SvgIcon.FromBytes(Resources.Properties.Resources.Edit1), new ItemEventHandler(chooseElementsButton_Click), true);

			mainToolbar.AddSeparator();

			refreshButton = mainToolbar.AddButton("Refresh", SvgIcon.FromBytes(Resources.Properties.Resources.RefreshWide), new ItemEventHandler(refreshButton_Click),false);

			mainToolbar.AddSeparator();

			exportButton = mainToolbar.AddButton("Export", SvgIcon.FromBytes(Resources.Properties.Resources.Export1), new ItemEventHandler(exportButton_Click),false);
			printButton = mainToolbar.AddButton("Print", SvgIcon.FromBytes(Resources.Properties.Resources.Print1), new ItemEventHandler(printButton_Click),false);
		}

		/// <summary>
		/// SaveView and RestoreView wrap the rebuild so the user's view survives it. Each row holds
		/// the element name followed by one bool per element, in the same order as the columns.
		/// This makes n squared IsConnectedWith calls.
		/// </summary>
		private void BindGrid()
		{
			grid.SaveView();

			grid.BeginUpdate();
			// Only the fixed header row survives, because its column captions were rebuilt by
			// InitializeGrid just before this call.
			grid.ClearNonFixedRows();

			foreach (IModelElement row in elements)
			{
				List<object> values = new List<object>();
				values.Add(row.GetDescribedName());
				foreach (IModelElement col in elements)
				{
					bool hasConnection = row.IsConnectedWith(col);
					values.Add(hasConnection);
				}

				GridRow gridRow = grid.AddRow(values.ToArray());
				// The element is kept in the row's Tag, as InitializeGrid does for each column.
				gridRow.Tag = row;
			}
			grid.EndUpdate();

			grid.RestoreView();
		}

		/// <summary>
		/// Rebuilds the grid from scratch: one fixed header row and one fixed, unnamed first column
		/// that holds the row names, then one 20-wide boolean column per element.
		/// </summary>
		private void InitializeGrid()
		{
			grid.Clear();

			grid.AddRow(false);
			grid.AddColumn("", "");


			grid.FixedRows = 1;
			grid.FixedColumns = 1;

			// Row 0 is the header row added above; the extra height leaves room for the vertical
			// column captions set in the designer.
			grid.Data.Rows[0].BasicHeight = 150;

			foreach (IModelElement col in elements)
			{
				GridColumn gridCol = grid.AddColumn(col.Name, col.GetDescribedName(), 20);
				gridCol.Tag = col;
				gridCol.Type = typeof(bool);
			}
		}

		private void grid_CellEdited(object sender, GarreTix.Controls.FastGrid.CellEditedEventArgs e)
		{
		}

		private void project_CommandExecuted(object sender, EventArgs e)
		{
			UpdateOnCommand();
		}

		private void project_CommandRedone(object sender, EventArgs e)
		{
			UpdateOnCommand();
		}

		private void project_CommandUndone(object sender, EventArgs e)
		{
			UpdateOnCommand();
		}

		/// <summary>
		/// Runs for every executed, undone or redone command.
		/// </summary>
		private void UpdateOnCommand()
		{
			if (ControlUtils.IsInActiveForm(this))
			{
				UpdateContent();
			}
			else
			{
				updateOnActivation = true;
			}
		}

		/// <summary>
		/// Intended for the hosting form's activation; it does nothing unless a command arrived
		/// while the form was inactive.
		/// </summary>
		public void TryToUpdate()
		{
			if (updateOnActivation)
			{
				updateOnActivation = false;
				UpdateContent();
			}
		}

		private void UpdateContent()
		{
			//Setup the grid.
			InitializeGrid();

			//Bind the grid.
			BindGrid();
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);

			//Localize all controls
			localizer.AutoLocalizeControl(this);

			return localizer;
		}

		public string LocalizedFormName
		{
			get { return "ElementRelationshipGrid"; }
		}

		private void chooseElementsButton_Click(object sender, EventArgs e)
		{
			// The picker opens with the current elements, and the list is replaced only when the
			// dialog returns OK.
			using (MultipleElementsPickerForm form = new MultipleElementsPickerForm(project, elements))
			{
				form.Owner = this.ParentForm;
				if (form.ShowDialog() == DialogResult.OK)
				{
					List<IModelElement> selectedElements = form.SelectedModelElements;
					elements = ElementGridUtils.UpdateElements(removedElements, elements, selectedElements);
					UpdateContent();
				}
			}
		}

		private void refreshButton_Click(object sender, EventArgs e)
		{
			UpdateContent();
		}

		private void exportButton_Click(object sender, EventArgs e)
		{
			grid.Save();
		}

		private void printButton_Click(object sender, EventArgs e)
		{
			using (TablePrintForm form = new TablePrintForm(grid))
			{
				form.ShowDialog(this.ParentForm);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Unsubscribing stops the project from keeping this disposed control alive through its
			// event handlers.
			if (project != null)
			{
				project.CommandExecuted -= project_CommandExecuted;
				project.CommandUndone -= project_CommandUndone;
				project.CommandRedone -= project_CommandRedone;
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grid = new GarreTix.Controls.FastGrid.FastGrid();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowAddNewRow = false;
			this.grid.AllowColumnDrag = false;
			this.grid.AllowMultiSelect = true;
			this.grid.AllowRowDrag = false;
			this.grid.AllowRowResizing = false;
			this.grid.AllowSort = true;
			this.grid.BackColor = System.Drawing.SystemColors.Window;
			this.grid.ColumnAutoSize = false;
			this.grid.CurrentColumnIndex = -1;
			this.grid.CurrentRowIndex = -1;
			this.grid.DefaultRowHeight = 25;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.ReportComplex;
			this.grid.ExtendLastColumn = false;
			this.grid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.None;
			this.grid.FixedColumns = 1;
			this.grid.FixedRows = 1;
			this.grid.Location = new System.Drawing.Point(0, 25);
			this.grid.Name = "grid";
			this.grid.OffsetX = 0;
			this.grid.OffsetY = 0;
			this.grid.ShowColumnLines = true;
			this.grid.Size = new System.Drawing.Size(635, 432);
			this.grid.TabIndex = 1;
			this.grid.VerticalTextInColumns = true;
			this.grid.ScaleFactor = 1F;
			this.grid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.grid_CellEdited);
			// 
			// ElementRelationshipGrid
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.grid);
			this.Name = "ElementRelationshipGrid";
			this.Size = new System.Drawing.Size(635, 457);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
