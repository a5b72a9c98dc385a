using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.CustomLists;
using ElleRen.Core.Importing.Data;
using ElleRen.Core.Projecting;
using ElleRen.DiagramControl;

namespace ElleRen.Dialogs.Importing.Databases
{
    /// <summary>
    /// Reverse engineering of a database: the user chooses the connection, the tables to take
    /// and how the elements join the project; OK reads the chosen tables and hands them to the
    /// DatabaseImporter, which adds or updates the elements (in one undoable command) and makes
    /// the diagrams. Opened for a diagram imported before, it starts with that diagram's
    /// connection and adds the elements to it.
    /// </summary>
    public class ImportForm : DialogForm
    {
        private readonly ConnectionControl connectionControl = new ConnectionControl { Dock = DockStyle.Top };
        private readonly CheckedListBox tablesListBox = new CheckedListBox { Name = "tablesListBox", Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private readonly CheckBox createDiagramCheckBox = new CheckBox { Name = "createDiagramCheckBox", Text = "Create diagram", Checked = true, AutoSize = true };
        private readonly CheckBox oneDiagramForEachSchemaCheckBox = new CheckBox { Name = "oneDiagramForEachSchemaCheckBox", Text = "One diagram for each schema", AutoSize = true };
        private readonly CheckBox updateExistingCheckBox = new CheckBox { Name = "updateExistingCheckBox", Text = "Update existing elements", Checked = true, AutoSize = true };
        private readonly CheckBox deleteMissingCheckBox = new CheckBox { Name = "deleteMissingCheckBox", Text = "Delete missing elements", AutoSize = true };
        private readonly FlowLayoutPanel optionsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK" };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };
        private readonly Diagram targetDiagram;
        private readonly Folder targetFolder;
        private Database openedDatabase;

        public ImportForm(Project project, Folder folder)
        {
            Project = project;
            targetFolder = folder;
            optionsPanel.Controls.AddRange(new Control[] { createDiagramCheckBox, oneDiagramForEachSchemaCheckBox, updateExistingCheckBox, deleteMissingCheckBox });
            Controls.Add(tablesListBox);
            Controls.Add(optionsPanel);
            Controls.Add(connectionControl);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(520, 460);
            connectionControl.ConnectionStringConfirmed += (s, e) => LoadTables();
            okButton.Click += OkButton_Click;
            InitializeScalingAndTheme();
        }

        /// <summary>Adds the tables of the database of the diagram's "ConnectionString" tag to the diagram.</summary>
        public ImportForm(Diagram diagram, Folder folder) : this(diagram.Project, folder)
        {
            targetDiagram = diagram;
            string text = diagram.TaggedValues.FirstOrDefault(x => x.Name == "ConnectionString")?.Value?.ToString();
            if (!string.IsNullOrEmpty(text))
            {
                ConnectionString known = ConnectionStringManager.Instance.ConnectionStrings.FirstOrDefault(x => x.FullString == text);
                connectionControl.ConnectionString = known ?? new ConnectionString(ConnectionStringType.MsSql, ConnectionStringType.MsSql.ToString(), text, true);
                LoadTables();
            }
        }

        public Project Project { get; set; }

        /// <summary>The tables read from the database after OK; null before.</summary>
        public DatabaseDefinition Database { get; private set; }

        /// <summary>The diagrams the import made.</summary>
        public List<Diagram> CreatedDiagrams { get; private set; } = new List<Diagram>();

        public override string LocalizedFormName => "DatabaseImport";

        private void LoadTables()
        {
            tablesListBox.Items.Clear();
            openedDatabase = connectionControl.TryGetDatabase(true);
            foreach (TableReference table in connectionControl.GetTables(true))
            {
                tablesListBox.Items.Add(table, true);
            }
            tablesListBox.DisplayMember = nameof(TableReference.Name);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            List<TableReference> tables = tablesListBox.CheckedItems.Cast<TableReference>().ToList();
            if (openedDatabase == null || tables.Count == 0)
                return;
            Cursor = Cursors.WaitCursor;
            try
            {
                Database = new DatabaseDefinition
                {
                    Name = openedDatabase.Name,
                    ConnectionString = openedDatabase.ConnectionString,
                    ConnectionStringType = openedDatabase.ConnectionStringType,
                    Tables = tables.Select(openedDatabase.GetTable).ToList()
                };
                DatabaseImporter importer = new DatabaseImporter(Database, Project, ApplicationToolSettings.Default)
                {
                    CreateDiagram = createDiagramCheckBox.Checked,
                    OneDiagramForEachSchema = oneDiagramForEachSchemaCheckBox.Checked,
                    UpdateExistingElements = updateExistingCheckBox.Checked,
                    DeleteMissingElements = deleteMissingCheckBox.Checked,
                    ElementAdditionMode = targetDiagram != null ? ElementAdditionMode.ExistingDiagramCustom : ElementAdditionMode.NewDiagram,
                    TargetDiagram = targetDiagram,
                    TargetFolderForDiagram = targetFolder
                };
                CreatedDiagrams = importer.Import();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
