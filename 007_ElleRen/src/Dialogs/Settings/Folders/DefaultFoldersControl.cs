/*
 * Lets the user edit the list of configured folders in a grid and write it back to the folder
 * manager. The constructor localizes first, then builds the columns, then loads the rows. Edits
 * only set a flag, and nothing is saved until a caller invokes SaveFolders, which rebuilds every
 * folder from the grid rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;

namespace ElleRen.Dialogs.Settings.Folders;

public class DefaultFoldersControl : UserControl, ILocalizable
{
	private GridColumn aliasColumn,
		pathColumn,
		defaultColumn,
		typeColumn;

	/// <summary>
	/// Set by ApplyLocalization; the grid and the type combo items read it, so it must be set
	/// before InitializeGrid runs.
	/// </summary>
	SpecializedLocalizer localizer = null;

	private FastGrid foldersGrid;
	private Button addFolderButton;
	private Button removeFolderButton;

	public string LocalizedFormName
	{
		get { return "DefaultFolders"; }
	}

	/// <summary>
	/// Set by any grid data change; SaveFolders does nothing while it is false.
	/// </summary>
	bool wasChanged = false;

	private IContainer components = null;

	public DefaultFoldersControl()
	{
		InitializeComponent();
		// Must come before InitializeGrid, because the grid and its combo items take the
		// localizer, which is null until this call.
		ApplyLocalization();
		InitializeGrid();
		BindFolders();
	}

	void InitializeGrid()
	{
		// Column 0 is the grid's single fixed column, so every row array starts with an entry for
		// it.
		foldersGrid.Data.Columns[0].BasicWidth = 20;
		foldersGrid.AllowEditing = true;
		foldersGrid.Localizer = localizer;

		typeColumn = foldersGrid.AddColumn("Type", "Type", 150);
		typeColumn.Items = GetFolderTypes();
		typeColumn.EditorType = ValueEditorType.Combobox;
		typeColumn.IsEditable = true;

		aliasColumn = foldersGrid.AddColumn("Alias", "Alias", 200);
		aliasColumn.IsEditable = true;

		pathColumn = foldersGrid.AddColumn("Path", "Path", 400);
		pathColumn.EditorType = ValueEditorType.Button;
		pathColumn.IsEditable = true;

		defaultColumn = foldersGrid.AddColumn("IsDefault", "IsDefault", 60);
		defaultColumn.IsEditable = true;
		defaultColumn.Type = typeof(bool);
	}

	/// <summary>
	/// The combo items wrap each FolderType; SaveFolders reads the type back through the item's
	/// ObjectItem.
	/// </summary>
	System.Collections.Generic.List<object> GetFolderTypes()
	{
		System.Collections.Generic.List<object> items = [];
		items.Add(
			new LocalizedComboItem(
				localizer,
				"General",
				Configuration.FolderType.General,
				false
			)
		);
		items.Add(
			new LocalizedComboItem(
				localizer,
				"ImageExport",
				Configuration.FolderType.ImageExport,
				false
			)
		);
		items.Add(
			new LocalizedComboItem(
				localizer,
				"BatchImageExport",
				Configuration.FolderType.BatchImageExport,
				false
			)
		);
		items.Add(
			new LocalizedComboItem(
				localizer,
				"SourceCodeGeneration",
				Configuration.FolderType.SourceCodeGeneration,
				false
			)
		);
		items.Add(
			new LocalizedComboItem(
				localizer,
				"DocumentationGeneration",
				Configuration.FolderType.DocumentationGeneration,
				false
			)
		);
		items.Add(
			new LocalizedComboItem(
				localizer,
				"InteractiveDocumentationGeneration",
				Configuration.FolderType.InteractiveDocumentationGeneration,
				false
			)
		);
		return items;
	}

	void AddFolderButton_Click(object sender, EventArgs e)
	{
		// Values follow the column order: fixed column, type, alias, path, default flag.
		foldersGrid.AddRow(
			[
				null,
				Configuration.FolderType.General,
				"",
				null,
				false
			]
		);
	}

	void RemoveFolderButton_Click(object sender, EventArgs e)
	{
		foldersGrid.RemoveSelectedRows();
	}

	void BindFolders()
	{
		foldersGrid.BeginUpdate();
		foldersGrid.ClearNonFixedRows();
		var folders = Configuration.FolderManager.Default.Folders;

		foreach (Configuration.Folder folder in folders)
		{
			// The type cell gets the first item of the type list, not a value read from the
			// folder.
			foldersGrid.AddRow(
				[
					null,
					((System.Collections.Generic.List<object>)typeColumn.Items).FirstOrDefault(),
					folder.Name,
					folder.Path,
					folder.IsDefault
				]
			);
		}
		foldersGrid.EndUpdate();
	}

	public void SaveFolders()
	{
		if (wasChanged)
		{
			var folders =
				new System.Collections.Generic.List<Configuration.Folder>();

			// Starts at 1 to skip the fixed header row.
			for (int i = 1; i < foldersGrid.Data.Rows.Count; i++)
			{
				GarreTix.Controls.FastGrid.GridRow row = foldersGrid.Data.Rows[i];
				// A type cell that does not hold a combo item wrapping a FolderType is saved as
				// General.
				Configuration.Folder folder =
					new(
						(row.GetCell(typeColumn).Value as ObjectComboItem)?.ObjectItem
							is Configuration.FolderType data
							? data
							: Configuration.FolderType.General,
						row.GetCell(aliasColumn).GetValueString(),
						Core.GarreTixPath.Parse(row.GetCell(pathColumn).GetValueString()),
						false
					);
				// The default flag is set after construction from the cell's value, not passed to
				// the constructor.
				folder.IsDefault = (bool)row.GetCell(defaultColumn).Value;
				folders.Add(folder);
			}
			Configuration.FolderManager.Default.Set(folders);
			Configuration.FolderManager.Default.Save();
		}
	}

	void FoldersGrid_DataChanged(object sender, EventArgs e)
	{
		wasChanged = true;
	}

	void FoldersGrid_ButtonClicked(object sender, GridButtonEventArgs e)
	{
		using var dlg = new FolderBrowserDialog();
		if (dlg.ShowDialog(this) == DialogResult.OK)
		{
			// Only the path column uses a button editor, so the chosen folder is always written
			// into that column of the clicked row.
			foldersGrid.Data.SetCell(pathColumn, e.RowIndex, dlg.SelectedPath);
		}
	}

	public SpecializedLocalizer ApplyLocalization()
	{
		localizer = Localizer.Instance.GetLocalizer(this);
		localizer.AutoLocalizeControl(this);
		return localizer;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		addFolderButton = new Button();
		removeFolderButton = new Button();
		foldersGrid = new FastGrid();
		SuspendLayout();
		//
		// addFolderButton
		//
		addFolderButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		addFolderButton.Location = new Point(548, 3);
		addFolderButton.Name = "addFolderButton";
		addFolderButton.Size = new Size(102, 23);
		addFolderButton.TabIndex = 1;
		addFolderButton.Text = "##AddFolder";
		addFolderButton.UseVisualStyleBackColor = true;
		addFolderButton.Click += AddFolderButton_Click;
		//
		// removeFolderButton
		//
		removeFolderButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		removeFolderButton.Location = new Point(548, 32);
		removeFolderButton.Name = "removeFolderButton";
		removeFolderButton.Size = new Size(102, 23);
		removeFolderButton.TabIndex = 2;
		removeFolderButton.Text = "##RemoveFolder";
		removeFolderButton.UseVisualStyleBackColor = true;
		removeFolderButton.Click += RemoveFolderButton_Click;
		//
		// foldersGrid
		//
		foldersGrid.AllowAddNewRow = false;
		foldersGrid.AllowColumnDrag = false;
		foldersGrid.AllowDeleteRow = false;
		foldersGrid.AllowEditing = true;
		foldersGrid.AllowMultiSelect = false;
		foldersGrid.AllowPasteRows = false;
		foldersGrid.AllowRowDrag = false;
		foldersGrid.AllowRowResizing = false;
		foldersGrid.AllowSort = true;
		foldersGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		foldersGrid.BackColor = SystemColors.Window;
		foldersGrid.ColumnAutoSize = false;
		foldersGrid.DefaultRowHeight = 25;
		foldersGrid.EditStyle = EditStyle.DoubleClick;
		foldersGrid.ExtendLastColumn = false;
		foldersGrid.FixedCellEditStyle = EditStyle.None;
		foldersGrid.FixedColumns = 1;
		foldersGrid.FixedRows = 1;
		foldersGrid.Location = new Point(3, 3);
		foldersGrid.Name = "foldersGrid";
		foldersGrid.OffsetOnlyTreeColumn = false;
		foldersGrid.ShowColumnLines = true;
		foldersGrid.ShowRowLines = true;
		foldersGrid.Size = new Size(539, 449);
		foldersGrid.TabIndex = 0;
		foldersGrid.VerticalTextInColumns = false;
		foldersGrid.DataChanged += FoldersGrid_DataChanged;
		foldersGrid.ButtonClicked += FoldersGrid_ButtonClicked;
		//
		// DefaultFoldersControl
		//
		AutoScaleMode = AutoScaleMode.None;
		Controls.Add(removeFolderButton);
		Controls.Add(addFolderButton);
		Controls.Add(foldersGrid);
		Name = "DefaultFoldersControl";
		Size = new Size(653, 455);
		ResumeLayout(false);
	}
}
