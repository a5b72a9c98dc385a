/*
 * A dialog where the user picks a database kind, enters or chooses a connection string, loads that
 * database's table list and checks the tables to import; on OK it builds a DatabaseDefinition from
 * the checked tables. The constructor builds the controls, fills the data source list and shows
 * saved MS SQL connection strings. Given a diagram, it reads the diagram's connection string and
 * table tagged values and loads the tables with those pre-checked. LoadTables is shared by the
 * Load Tables button, the "..." selection dialog and diagram binding. GetDatabase picks the loader
 * that both listing and final table fetching use.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Controls.EnhancedList;
using ElleRen.Core;
using ElleRen.Core.CustomLists;
using ElleRen.Core.Importing.Database;
using ElleRen.Core.Importing.Database.MsSql;
using ElleRen.Core.Importing.Database.MySql;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Localization;

namespace ElleRen.Dialogs.Importing.Database
{
	public class ImportForm : Form, ILocalizable
	{
		private IContainer components;
		private Button cancelButton;
		private Button okButton;
		private Label connectionStringLabel;
		private Button selectButton;
		private GroupBox tablesGroupBox;
		private Button loadTablesButton;
		private Button noneButton;
		private Button invertButton;
		private Button selectAllButton;
		private ComboBox dataSourceComboBox;
		private Label dataSourceLabel;
		private EnhancedListBox tablesListBox;
		private ComboBox connectionStringComboBox;

		/// <summary>
		/// Result read by the caller; okButton_Click fills it, so it stays null until OK unless set
		/// through the property.
		/// </summary>
		private DatabaseDefinition database;
		private ObjectComboItem msSqlItem;
		private ObjectComboItem mySqlItem;
		private ObjectComboItem oleDbItem;
		/// <summary>
		/// True when the form was built without a diagram.
		/// </summary>
		private bool createNewDiagram;
		private Diagram diagram;
		/// <summary>
		/// Tables already on the bound diagram, re-checked after every load; starts empty, so
		/// nothing is pre-checked when there is no diagram.
		/// </summary>
		private List<TableReference> diagramTables = new List<TableReference>();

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
			this.cancelButton = new Button();
			this.okButton = new Button();
			this.connectionStringLabel = new Label();
			this.selectButton = new Button();
			this.tablesGroupBox = new GroupBox();
			this.tablesListBox = new EnhancedListBox();
			this.noneButton = new Button();
			this.invertButton = new Button();
			this.selectAllButton = new Button();
			this.loadTablesButton = new Button();
			this.dataSourceComboBox = new ComboBox();
			this.dataSourceLabel = new Label();
			this.connectionStringComboBox = new ComboBox();
			this.tablesGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(426, 402);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.TabIndex = 8;
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(345, 402);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.TabIndex = 7;
			this.okButton.Text = "&OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this.okButton_Click);
			// 
			// connectionStringLabel
			// 
			this.connectionStringLabel.AutoSize = true;
			this.connectionStringLabel.Location = new Point(13, 42);
			this.connectionStringLabel.Name = "connectionStringLabel";
			this.connectionStringLabel.Size = new Size(92, 13);
			this.connectionStringLabel.TabIndex = 9;
			this.connectionStringLabel.Text = "Connection string:";
			// 
			// selectButton
			// 
			this.selectButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.selectButton.Location = new Point(471, 37);
			this.selectButton.Name = "selectButton";
			this.selectButton.Size = new Size(31, 23);
			this.selectButton.TabIndex = 11;
			this.selectButton.Text = "...";
			this.selectButton.UseVisualStyleBackColor = true;
			this.selectButton.Click += new EventHandler(this.selectButton_Click);
			// 
			// tablesGroupBox
			// 
			this.tablesGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tablesGroupBox.Controls.Add(this.tablesListBox);
			this.tablesGroupBox.Controls.Add(this.noneButton);
			this.tablesGroupBox.Controls.Add(this.invertButton);
			this.tablesGroupBox.Controls.Add(this.selectAllButton);
			this.tablesGroupBox.Location = new Point(12, 98);
			this.tablesGroupBox.Name = "tablesGroupBox";
			this.tablesGroupBox.Size = new Size(489, 298);
			this.tablesGroupBox.TabIndex = 12;
			this.tablesGroupBox.TabStop = false;
			this.tablesGroupBox.Text = "Tables";
			// 
			// tablesListBox
			// 
			this.tablesListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tablesListBox.BackColor = Color.White;
			this.tablesListBox.BorderStyle = BorderStyle.FixedSingle;
			this.tablesListBox.CheckOnClick = true;
			this.tablesListBox.ItemHeight = 20;
			this.tablesListBox.Location = new Point(6, 19);
			this.tablesListBox.Name = "tablesListBox";
			this.tablesListBox.SelectedIndex = -1;
			this.tablesListBox.ShowCheckBoxes = true;
			this.tablesListBox.Size = new Size(396, 273);
			this.tablesListBox.TabIndex = 15;
			// 
			// noneButton
			// 
			this.noneButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.noneButton.Location = new Point(408, 48);
			this.noneButton.Name = "noneButton";
			this.noneButton.Size = new Size(75, 23);
			this.noneButton.TabIndex = 14;
			this.noneButton.Text = "None";
			this.noneButton.UseVisualStyleBackColor = true;
			this.noneButton.Click += new EventHandler(this.noneButton_Click);
			// 
			// invertButton
			// 
			this.invertButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.invertButton.Location = new Point(408, 77);
			this.invertButton.Name = "invertButton";
			this.invertButton.Size = new Size(75, 23);
			this.invertButton.TabIndex = 13;
			this.invertButton.Text = "Invert";
			this.invertButton.UseVisualStyleBackColor = true;
			this.invertButton.Click += new EventHandler(this.invertButton_Click);
			// 
			// selectAllButton
			// 
			this.selectAllButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.selectAllButton.Location = new Point(408, 19);
			this.selectAllButton.Name = "selectAllButton";
			this.selectAllButton.Size = new Size(75, 23);
			this.selectAllButton.TabIndex = 12;
			this.selectAllButton.Text = "Select All";
			this.selectAllButton.UseVisualStyleBackColor = true;
			this.selectAllButton.Click += new EventHandler(this.selectAllButton_Click);
			// 
			// loadTablesButton
			// 
			this.loadTablesButton.Location = new Point(139, 65);
			this.loadTablesButton.Name = "loadTablesButton";
			this.loadTablesButton.Size = new Size(75, 23);
			this.loadTablesButton.TabIndex = 13;
			this.loadTablesButton.Text = "Load Tables";
			this.loadTablesButton.UseVisualStyleBackColor = true;
			this.loadTablesButton.Click += new EventHandler(this.loadTablesButton_Click);
			// 
			// dataSourceComboBox
			// 
			this.dataSourceComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.dataSourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.dataSourceComboBox.FormattingEnabled = true;
			this.dataSourceComboBox.Location = new Point(139, 12);
			this.dataSourceComboBox.Name = "dataSourceComboBox";
			this.dataSourceComboBox.Size = new Size(362, 21);
			this.dataSourceComboBox.TabIndex = 14;
			this.dataSourceComboBox.SelectedIndexChanged += new EventHandler(this.dataSourceComboBox_SelectedIndexChanged);
			// 
			// dataSourceLabel
			// 
			this.dataSourceLabel.AutoSize = true;
			this.dataSourceLabel.Location = new Point(13, 15);
			this.dataSourceLabel.Name = "dataSourceLabel";
			this.dataSourceLabel.Size = new Size(68, 13);
			this.dataSourceLabel.TabIndex = 15;
			this.dataSourceLabel.Text = "Data source:";
			// 
			// connectionStringComboBox
			// 
			this.connectionStringComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.connectionStringComboBox.FormattingEnabled = true;
			this.connectionStringComboBox.Location = new Point(139, 39);
			this.connectionStringComboBox.Name = "connectionStringComboBox";
			this.connectionStringComboBox.Size = new Size(326, 21);
			this.connectionStringComboBox.TabIndex = 16;
			// 
			// ImportForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(513, 437);
			this.Controls.Add(this.connectionStringComboBox);
			this.Controls.Add(this.dataSourceComboBox);
			this.Controls.Add(this.dataSourceLabel);
			this.Controls.Add(this.loadTablesButton);
			this.Controls.Add(this.tablesGroupBox);
			this.Controls.Add(this.selectButton);
			this.Controls.Add(this.connectionStringLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Show;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Import Database";
			this.tablesGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public DatabaseDefinition Database
		{
			get { return database; }
			set { database = value; }
		}

		public bool CreateNewDiagram
		{
			get { return createNewDiagram; }
			set { createNewDiagram = value; }
		}

		public Diagram Diagram
		{
			get { return diagram; }
			set { diagram = value; }
		}

		public ImportForm()
			: this(null)
		{ }

		public ImportForm(Diagram diagram)
		{
			InitializeComponent();
			ApplyLocalization();

			// Must come before BindConnectionStringList: selecting the first source (MS SQL) fires
			// SelectedIndexChanged, and the MsSql list bound next matches that selection.
			InitializeSources();

			BindConnectionStringList(ConnectionStringType.MsSql);

			createNewDiagram = diagram == null;
			this.diagram = diagram;

			if (diagram != null)
			{
				BindDiagramTables();
			}
		}

		private void BindDiagramTables()
		{
			// Only a diagram carrying a "ConnectionString" tagged value fills diagramTables and
			// loads tables; otherwise the form opens empty.
			TaggedValue connectionStringTV = diagram.TaggedValues.FirstOrDefault(x => x.Name == "ConnectionString");

			if (connectionStringTV != null)
			{
				connectionStringComboBox.Text = connectionStringTV.Value;

				ReadOnlyCollection<ConcreteDiagramItem> elements = diagram.AllItems;

				// Each element with a "TableName" tag becomes a reference; e.g. tags TableSchema
				// "dbo" and TableName "Orders" give TableReference("dbo", "Orders"), and a missing
				// schema tag gives a null schema.
				diagramTables = elements
					.Where(x => x.ModelElement != null && x.ModelElement.TaggedValues.Any(t => t.Name == "TableName"))
					.Select(y => new TableReference(
						y.ModelElement.TaggedValues.Where(t => t.Name == "TableSchema").Select(z => z.Value).FirstOrDefault(),
						y.ModelElement.TaggedValues.Where(t => t.Name == "TableName").Select(z => z.Value).FirstOrDefault()))
					.ToList();

				LoadTables();
			}
		}

		protected override void OnActivated(System.EventArgs e)
		{
			base.OnActivated(e);

			if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.DatabaseImport))
			{
				// Disabling blocks input while the close is queued; BeginInvoke defers Close until
				// the activation handling has returned.
				this.Enabled = false;

				BeginInvoke(new MethodInvoker(CloseIt));
			}
		}

		private void CloseIt()
		{
			this.Close();
		}

		private void InitializeSources()
		{
			msSqlItem = new ObjectComboItem("MS SQL Server", ConnectionStringType.MsSql);
			mySqlItem = new ObjectComboItem("MySQL", ConnectionStringType.MySql);
			oleDbItem = new ObjectComboItem("OLE DB", ConnectionStringType.OleDb);

			dataSourceComboBox.Items.Add(msSqlItem);
			dataSourceComboBox.Items.Add(mySqlItem);
			dataSourceComboBox.Items.Add(oleDbItem);

			dataSourceComboBox.SelectedIndex = 0;
		}

		private void selectButton_Click(object sender, EventArgs e)
		{
			DatabaseSelectionForm dsf = new DatabaseSelectionForm();

			dsf.ShowDialog();

			if (dsf.DialogResult == DialogResult.OK)
			{
				connectionStringComboBox.Text = dsf.ConnectionString;

				LoadTables();
			}
		}

		private void LoadTables()
		{
			string connectionString = connectionStringComboBox.Text.Trim();

			// A connection string not yet known is stored under the currently selected source
			// type, saved, and the dropdown is rebound so it appears at once.
			if (!ConnectionStringManager.Instance.ExistsConnectionString(connectionString))
			{
				ConnectionStringManager.Instance.AddConnectionString(GetCurrentConnectionStringType(), connectionString);
				ConnectionStringManager.Save();

				BindConnectionStringList(GetCurrentConnectionStringType());
			}

			if (connectionString.Length == 0)
			{
				Localizer.Instance.ShowLocalizedMessageBox("EmptyConnectionString", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				try
				{
					Core.Importing.Database.Database database = GetDatabase(connectionString);

					// Listed alphabetically by table name.
					IOrderedEnumerable<TableReference> tables = database.LoadTables().OrderBy(x => x.Name);

					// The list is replaced only when loading succeeds; on an exception the old
					// items stay and the exception message is shown.
					tablesListBox.Clear();
					tablesListBox.AddRange(GetTableItems(tables.ToArray()));
				}
				catch (System.Exception ex)
				{
					Localizer.Instance.ShowLocalizedMessageBox("CannotLoadTables", ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

			// Runs after every load path, including failures, so the pre-check applies to whatever
			// items the list holds.
			if (diagramTables != null && diagramTables.Count > 0)
			{
				CheckTables(diagramTables);
			}
		}

		private ConnectionStringType GetCurrentConnectionStringType()
		{
			if (dataSourceComboBox.SelectedItem == null)
			{
				// With no source selected this falls back to the enum's default value.
				return default(ConnectionStringType);
			}

			return (ConnectionStringType)((ObjectComboItem)dataSourceComboBox.SelectedItem).ObjectItem;
		}

		private void CheckTables(List<TableReference> tables)
		{
			foreach (EnhancedListItem item in tablesListBox.Items)
			{
				// Sets every item, so tables not on the diagram become unchecked; matching depends
				// on TableReference equality, and the cast holds because GetTableItems creates all
				// items.
				item.IsChecked = tables.Contains(((TableItem)item).Table);
			}
		}

		private void BindConnectionStringList(ConnectionStringType type)
		{
			// BeginUpdate/EndUpdate suspend redrawing while the items are rebuilt; only strings of
			// the given type are shown.
			connectionStringComboBox.BeginUpdate();

			connectionStringComboBox.Items.Clear();

			List<ConnectionString> connectionStrings
				= ConnectionStringManager.Instance.ConnectionStrings.Where(x => x.Type == type).ToList();

			foreach (ConnectionString connString in connectionStrings)
			{
				connectionStringComboBox.Items.Add(connString.FullString);
			}

			connectionStringComboBox.EndUpdate();
		}

		private IEnumerable<EnhancedListItem> GetTableItems(TableReference[] tables)
		{
			List<EnhancedListItem> items = new List<EnhancedListItem>(tables.Length);

			TableItem tableItem;

			foreach (TableReference table in tables)
			{
				tableItem = new TableItem();
				tableItem.Table = table;
				// The display text comes from the reference's ToString.
				tableItem.Text = table.ToString();

				items.Add(tableItem);
			}

			return items;
		}

		/// <summary>
		/// Compares the selected item by reference with the three stored combo items; if none
		/// matches it returns null.
		/// </summary>
		private Core.Importing.Database.Database GetDatabase(string connectionString)
		{
			if (dataSourceComboBox.SelectedItem == msSqlItem)
			{
				return new MsSqlDatabase(connectionString);
			}
			
			if (dataSourceComboBox.SelectedItem == mySqlItem)
			{
				return new MySqlDatabase(connectionString);
			}

			if (dataSourceComboBox.SelectedItem == oleDbItem)
			{
				return new Core.Importing.Database.MySql.OleDatabase(connectionString);
			}

			return null;
		}

		private void loadTablesButton_Click(object sender, EventArgs e)
		{
			LoadTables();
		}

		private void selectAllButton_Click(object sender, EventArgs e)
		{
			tablesListBox.CheckAllVisible();
		}

		private void noneButton_Click(object sender, EventArgs e)
		{
			tablesListBox.UncheckAllVisible();
		}

		private void invertButton_Click(object sender, EventArgs e)
		{
			tablesListBox.InvertVisibleChecks();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// The button's DialogResult is OK, so the form closes after this handler and the
			// caller can read Database.
			database = CreateDatabaseDefinition();
		}

		private DatabaseDefinition CreateDatabaseDefinition()
		{
			DatabaseDefinition databaseDefinition = new DatabaseDefinition();

			databaseDefinition.ConnectionString = connectionStringComboBox.Text;

			// A new loader is made here rather than reused from LoadTables, using the source that
			// is selected at the time OK is pressed.
			Core.Importing.Database.Database database = GetDatabase(connectionStringComboBox.Text);

			// Goes over all items, not only visible ones, fetching the full table description for
			// each checked one.
			for (int index = 0; index < tablesListBox.Items.Count; index++)
			{
				if (tablesListBox.Items[index].IsChecked)
				{
					TableItem tableItem = (TableItem)tablesListBox.Items[index];

					DatabaseTable databaseTable = database.GetTable(tableItem.Table);
					databaseDefinition.Tables.Add(databaseTable);
				}
			}

			return databaseDefinition;
		}

		public void ApplyLocalization()
		{
			// Form-specific texts come from this form's own section; the shared button captions
			// come from the global Buttons section.
			var fl = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Form");

			fl.Localize("Title", this);
			
			fl.Localize("ConnectionString", connectionStringLabel);
			fl.Localize("LoadTables", loadTablesButton);
			fl.Localize("Tables", tablesGroupBox);

			var bl = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");

			bl.Localize("Ok", okButton);
			bl.Localize("Cancel", cancelButton);
			bl.Localize("SelectAll", selectAllButton);
			bl.Localize("SelectNone", noneButton);
			bl.Localize("SelectInvert", invertButton);
		}

		public string LocalizedFormName
		{
			get { return "DatabaseImportForm"; }
		}

		private void dataSourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The "..." selection dialog is offered only for MS SQL Server.
			selectButton.Enabled = (msSqlItem == dataSourceComboBox.SelectedItem);
		}
	}
}
