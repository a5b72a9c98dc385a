/*
 * Shows connected database servers, databases and tables in a tree and turns selected tables into
 * diagram elements, either by dragging them onto a diagram or by adding them to the open project.
 * Connecting through a dialog adds a server or database node. Databases under a server start with
 * a single "Loading" placeholder child, and expanding one loads its tables on the background
 * worker. When the worker is busy, databases wait in a queue that the completion handler drains
 * one at a time. Adding to the project gathers every change into a list of commands and executes
 * them together as one combined command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Lists;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Importing.Data;
using ElleRen.Core.Importing.Data.MsSql;
using ElleRen.Core.Layouts;
using ElleRen.Sidebars.Base;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Databases;
using ElleRen.Svg;

namespace ElleRen.Sidebars.Databases
{
    public partial class DatabaseSidebar : BaseSidebar, ILocalizable
    {
        /// <summary>
        /// Built in InitializeToolbar and docked at the top. The designer places the tree at (0,
        /// 25), just below where the toolbar sits.
        /// </summary>
        private BetterToolbar mainToolbar;

        /// <summary>
        /// Handles returned by AddButton; the click handlers they invoke are the methods named in
        /// InitializeToolbar.
        /// </summary>
        private Item connectServerButton;
        private Item connectDatabaseButton;
        private Item disconnectButton;
        private Item addToProjectButton;
        private Item refreshButton;
        private Item expandAllButton;
        private Item collapseAllButton;

        /// <summary>
        /// Text for placeholder nodes, cached by ApplyLocalization; placeholders created before the
        /// next localization keep the old text.
        /// </summary>
        private string loadingString;

        private FastTree databaseTree;
        private System.ComponentModel.BackgroundWorker backgroundWorker;

        /// <summary>
        /// Databases whose expansion arrived while the worker was running;
        /// BackgroundWorker_RunWorkerCompleted starts the next one after each load finishes.
        /// </summary>
        private Queue<Database> loadingDatabases = [];

        public DatabaseSidebar()
        {
            // The order matters: InitializeComponent creates databaseTree, which
            // InitializeTreeIcons needs, and ApplyLocalization sets loadingString before any
            // placeholder node can exist.
            InitializeComponent();
            ApplyLocalization();
            InitializeTreeIcons();
            InitializeToolbar();
        }

        private void InitializeToolbar()
        {
            mainToolbar = new BetterToolbar
            {
                Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer,
                Localizer = Localizer.Instance.GetControlLocalizer(this),
                AutoHeight = true,
                Dock = System.Windows.Forms.DockStyle.Top
            };
            Controls.Add(mainToolbar);

            connectServerButton = mainToolbar.AddButton("ConnectServer", SvgIcon.FromBytes(Resources.Properties.Resources.ConnectServer), ConnectServerButton_Click);
            connectDatabaseButton = mainToolbar.AddButton("ConnectDatabase", SvgIcon.FromBytes(Resources.Properties.Resources.ConnectDatabase), ConnectDatabaseButton_Click);
            disconnectButton = mainToolbar.AddButton("DisconnectServerOrDatabase", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), DisconnectButton_Click);
            mainToolbar.AddSeparator();
            addToProjectButton = mainToolbar.AddButton("AddToProject", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), AddToProjectButton_Click, true);
            mainToolbar.AddSeparator();
            refreshButton = mainToolbar.AddButton("Refresh", SvgIcon.FromBytes(Resources.Properties.Resources.RefreshWide), RefreshButton_Click);
            mainToolbar.AddSeparator();
            expandAllButton = mainToolbar.AddButton("ExpandAll", SvgIcon.FromBytes(Resources.Properties.Resources.ExpandTree), ExpandAllButton_Click);
            collapseAllButton = mainToolbar.AddButton("CollapseAll", SvgIcon.FromBytes(Resources.Properties.Resources.CollapseTree), CollapseAllButton_Click);
        }

        private void InitializeTreeIcons()
        {
            // The keys "Server", "Database" and "Table" are the same ImageKey values the node
            // builders assign.
            var imageList = new AnyImageList();
            imageList.AddImage("Server", SvgIcon.FromBytes(Resources.Properties.Resources.ServerNode));
            imageList.AddImage("Database", SvgIcon.FromBytes(Resources.Properties.Resources.DatabaseNode));
            imageList.AddImage("Table", SvgIcon.FromBytes(Resources.Properties.Resources.TableNode));
            databaseTree.ImageList = imageList;
        }

        private void ConnectDatabaseButton_Click(object sender, EventArgs e)
        {
            // Connects a single database chosen in a dialog; it becomes a top-level node rather
            // than a child of a server.
            using (var dlg = new ConnectionForm())
            {
                dlg.Owner = ParentForm;
                dlg.ShowDialog();
                if (dlg.DialogResult == DialogResult.OK)
                {
                    ConnectDatabase(dlg.Database);
                }
            }
        }

        /// <summary>
        /// A null database (e.g. nothing chosen) adds nothing. Unlike databases under a server,
        /// this path loads the tables synchronously on the UI thread and shows the node already
        /// expanded.
        /// </summary>
        private void ConnectDatabase(Database database)
        {
            if (database != null)
            {
                var tables = database.LoadTables().OrderBy(x => x.Name).ToList();
                if (tables != null)
                {
                    var databaseNode = new FastTreeNode();
                    databaseNode.Name = database.Name;
                    databaseNode.Text = database.Name;
                    databaseNode.Tag = database;
                    databaseNode.ImageKey = "Database";
                    AddTables(databaseNode);
                    databaseTree.AddNode(databaseNode);
                    databaseTree.RefreshTree(true);
                }
            }
        }

        /// <summary>
        /// Reads the database back from the node's Tag, so the node must have been built with a
        /// Database tag.
        /// </summary>
        private void AddTables(FastTreeNode databaseNode)
        {
            var database = (Database)databaseNode.Tag;
            AddTables(databaseNode, LoadTables(database));
        }

        private List<TableReference> LoadTables(Database database)
        {
            // Orders by schema first, then name: dbo.Zip comes before sales.Account.
            return database.LoadTables().OrderBy(x => x.Schema).ThenBy(x => x.Name).ToList();
        }

        private void AddTables(FastTreeNode databaseNode, List<TableReference> tables)
        {
            // Clearing first removes the placeholder or any earlier table list, so loading the
            // same database twice replaces its children instead of duplicating them.
            databaseNode.Clear();
            foreach (var tableReference in tables)
            {
                var tableNode = new FastTreeNode();
                tableNode.Name = tableReference.Name;
                // Shows the name with the schema in brackets, e.g. "Orders (dbo)"; Name holds only
                // "Orders".
                tableNode.Text = $"{tableReference.Name} ({tableReference.Schema})";
                tableNode.Tag = tableReference;
                tableNode.ImageKey = "Table";
                databaseNode.AddNode(tableNode);
            }

            databaseNode.Expand();
            databaseTree.RefreshTree(true);
        }

        /// <summary>
        /// Localizes the controls and caches the placeholder text; returns the localizer so callers
        /// can keep using it.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            loadingString = localizer.Get("Loading");

            return localizer;
        }

        public string LocalizedFormName => "DatabaseSideBar";

        /// <summary>
        /// RefreshTreeNode collapses server and database nodes, so the expanded state is read
        /// beforehand and restored afterwards.
        /// </summary>
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            if (databaseTree.SelectedNode != null)
            {
                var isExpanded = databaseTree.SelectedNode.IsExpanded;
                RefreshTreeNode(databaseTree.SelectedNode);
                if (isExpanded) databaseTree.SelectedNode.Expand();
            }
        }

        /// <summary>
        /// A server node gets a fresh list of databases. A database node is reset to one
        /// placeholder, so its next expansion reloads its tables in the background. Any other node
        /// recurses into its children, which ends at table and placeholder nodes because they have
        /// none.
        /// </summary>
        private void RefreshTreeNode(FastTreeNode node)
        {
            if (node.Tag is DatabaseServer databaseServer)
            {
                node.Clear();
                var serverNode = CreateServerNode(databaseServer);
                // Children of a temporary server node are moved into the existing node, so the
                // node keeps its place in the tree.
                foreach (var childNode in serverNode.Nodes)
                {
                    node.AddNode(childNode);
                }
                node.Collapse();
            }
            else if (node.Tag is Database)
            {
                node.Clear();
                var loadingNode = new FastTreeNode();
                loadingNode.Name = "Loading";
                loadingNode.Text = loadingString;
                loadingNode.Tag = "Loading";
                node.AddNode(loadingNode);
                node.Collapse();
            }
            else
            {
                foreach (var childNode in node.Nodes)
                {
                    RefreshTreeNode(childNode);
                }
            }
        }

        private void ConnectServerButton_Click(object sender, EventArgs e)
        {
            using (var dlg = new ServerSelectionForm())
            {
                dlg.Owner = ParentForm;
                dlg.ShowDialog();
                if (dlg.DialogResult == DialogResult.OK)
                {
                    ConnectServer(dlg.SelectedServer);
                }
            }
        }

        /// <summary>
        /// Null means the dialog produced no server; the tree is left unchanged.
        /// </summary>
        private void ConnectServer(DatabaseServer server)
        {
            if(server != null)
            {
                var serverNode = CreateServerNode(server);
                databaseTree.AddNode(serverNode);
                databaseTree.RefreshTree(true);
            }
        }

        /// <summary>
        /// Builds a server node whose children are unloaded database nodes. GetDatabaseNames is
        /// called here only to test for null; AddDatabases queries it again to build the children.
        /// </summary>
        private FastTreeNode CreateServerNode(DatabaseServer server)
        {
            var serverNode = new FastTreeNode();
            serverNode.Name = server.Name;
            serverNode.Text = server.Name;
            serverNode.Tag = server;
            serverNode.ImageKey = "Server";

            var databaseNames = server.GetDatabaseNames();
            if (databaseNames != null)
            {
                AddDatabases(serverNode);
            }
            return serverNode;
        }

        private void AddDatabases(FastTreeNode serverNode)
        {
            var databaseServer = (DatabaseServer)serverNode.Tag;
            var databaseNames = databaseServer.GetDatabaseNames();
            // Each database becomes an MsSqlDatabase created from the server's connection string
            // for that name.
            foreach (var databaseName in databaseNames)
            {
                AddDatabaseNode(serverNode, databaseName, new MsSqlDatabase(databaseServer.GetConnectionString(databaseName, true)));
            }
        }

        /// <summary>
        /// The placeholder is recognized by its Tag, the string "Loading", not by its Text, because
        /// the Text is localized.
        /// </summary>
        private void AddDatabaseNode(FastTreeNode parentNode, string databaseName, Database database)
        {
            var childNode = new FastTreeNode();
            childNode.Name = databaseName;
            childNode.Text = databaseName;
            childNode.Tag = database;
            childNode.ImageKey = "Database";
            parentNode.AddNode(childNode);

            var loadingNode = new FastTreeNode();
            loadingNode.Name = "Loading";
            loadingNode.Text = loadingString;
            loadingNode.Tag = "Loading";
            childNode.AddNode(loadingNode);
        }

        private void ExpandAllButton_Click(object sender, EventArgs e)
        {
            databaseTree.ExpandAll();
        }

        private void CollapseAllButton_Click(object sender, EventArgs e)
        {
            databaseTree.CollapseAll();
        }

        /// <summary>
        /// Acts only when a collapsed database node is about to expand and its only child is the
        /// placeholder. Nodes already loaded, server nodes and collapses are ignored.
        /// </summary>
        private void DatabaseTree_BeforeExpandChanged(object sender, NodeEventArgs e)
        {
            Database database;
            if (e.Node != null && (database = e.Node.Tag as Database) != null && !e.Node.IsExpanded)
            {
                var node = e.Node;
                if (node.Nodes.Count == 1 && node.Nodes[0].Tag.Equals("Loading"))
                {
                    // An idle worker starts at once. Otherwise the database is queued, and right
                    // after enqueuing the worker is normally still busy, so the completion handler
                    // starts it. Expanding the same database twice while busy queues it twice; the
                    // second load replaces the first list of tables.
                    if (!backgroundWorker.IsBusy)
                    {
                        backgroundWorker.RunWorkerAsync(database);
                    }
                    else
                    {
                        loadingDatabases.Enqueue(database);
                        if (!backgroundWorker.IsBusy && loadingDatabases.Count > 0)
                        {
                            backgroundWorker.RunWorkerAsync(loadingDatabases.Dequeue());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs off the UI thread and only queries tables; it touches no controls. The result pairs
        /// the database with its tables so the completion handler can find the node.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (e.Argument is Database database)
            {
                var tables = LoadTables(database);
                var result = new DatabaseLoadingResult(database, tables);
                e.Result = result;
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Result is DatabaseLoadingResult result)
            {
                // The node is found by matching its Tag reference against the loaded database, the
                // same object that was passed to RunWorkerAsync.
                var databaseNode = databaseTree.FindNodes(x => x.Tag == result.Database).FirstOrDefault();
                AddTables(databaseNode, result.Tables);
            }

            // Chains the queued loads so only one runs at a time: with three databases expanded
            // quickly, the first runs and the other two follow one after another from this
            // handler.
            if (loadingDatabases.Count > 0)
            {
                var database = loadingDatabases.Dequeue();
                backgroundWorker.RunWorkerAsync(database);
            }
        }

        /// <summary>
        /// Multi-node drag: only table nodes count, so servers, databases and placeholders in the
        /// selection are dropped.
        /// </summary>
        private void DatabaseTree_NodesDrag(object sender, NodesDragEventArgs e)
        {
            var selectedTables = e.Nodes.Where(x => x.Tag is TableReference).Select(x => (TableReference)x.Tag).ToList();
            var diagramElements = ConvertTablesToDiagramElements(selectedTables).ToList();

            // The orthogonal layout positions the dragged entities relative to each other before
            // they are offered as drag data.
            var rlm = new EnhancedSmartLayoutMaker(Core.DiagramItems.LineStyle.Orthogonal);
            rlm.ApplyLayout(diagramElements);
            
            // The data format is the full type name of IEnumerable<IConcreteDiagramElement>, which
            // a drop target must look up to get the list.
            DragAndDrop.DoDragDrop(databaseTree, typeof(IEnumerable<IConcreteDiagramElement>).FullName, diagramElements, DragDropEffects.Copy);
        }

        /// <summary>
        /// Builds ERD entities in a throwaway temporary project, then relationships. A table's
        /// related table is linked to another table in the same selection when one matches by name
        /// and schema. Failing that, it is linked to an entity already on the current canvas with
        /// matching TableName and TableSchema tags. For example, dragging Orders, which relates to
        /// Customers, links it to a dragged Customers entity, else to a Customers entity on the
        /// diagram, else to nothing.
        /// </summary>
        private IEnumerable<IConcreteDiagramElement> ConvertTablesToDiagramElements(List<TableReference> selectedTables)
        {
            List<IConcreteDiagramElement> diagramElements = [];
            // Maps each loaded table to its new entity so relationships can be wired between
            // entities created in this call.
            var structure = new Dictionary<DatabaseTable, ConcreteErdEntity>();
            var dummyProject = new Project("Temp", null) { IsTemporary = true };

            foreach (var table in selectedTables)
            {
                // Tables without a database, or whose GetTable returns null, are skipped and
                // produce no element.
                if (table.Database != null)
                {
                    var databaseTable = table.Database.GetTable(table);
                    if (databaseTable != null)
                    {
                        var concreteTable = DataModelCreator.CreateConcreteErdEntity(dummyProject, databaseTable);
                        diagramElements.Add(concreteTable);
                        structure.Add(databaseTable, concreteTable);
                    }
                }
            }

            // Snapshot of the ERD entities already on the canvas diagram, keyed by their table
            // name and schema tags.
            var oldIcons = MainForm.ApplicationProcessor.Canvas.Diagram.AllElements
                .Where(x => x is ConcreteErdEntity)
                .Select(x => new { TableName = x.ModelElement.GetTaggedValueText(SystemTags.TableName), TableSchema = x.ModelElement.GetTaggedValueText(SystemTags.TableSchema), Element = x })
                .ToList();

            foreach (var pair in structure)
            {
                foreach (var relatedTable in pair.Key.RelatedTables)
                {
                    var source = structure.FirstOrDefault(x => x.Key.Name == relatedTable.TableName && x.Key.Schema == relatedTable.SchemaName);
                    if (source.Key != null)
                    {
                        var sourceUml = source.Value;
                        // The related table's entity is passed as the source and the table being
                        // processed as the target.
                        var relation = DataModelCreator.CreateConcreteErdRelationship(dummyProject, relatedTable, sourceUml, pair.Value);
                        diagramElements.Add(relation);
                    }
                    else
                    {
                        var oldSource = oldIcons.Where(x => x.TableName == relatedTable.TableName && x.TableSchema == relatedTable.SchemaName)
                            .FirstOrDefault()
                            ?.Element as ConcreteErdEntity;
                        if (oldSource != null)
                        {
                            var relation = DataModelCreator.CreateConcreteErdRelationship(dummyProject, relatedTable, oldSource, pair.Value);
                            diagramElements.Add(relation);
                        }
                    }
                }
            }

            return diagramElements;
        }

        private void AddToProjectButton_Click(object sender, EventArgs e)
        {
            AddSelectedItemsToProject();
        }

        /// <summary>
        /// Splits the selection by tag. Server and placeholder nodes are ignored.
        /// </summary>
        private void AddSelectedItemsToProject()
        {
            var selectedDatabases = databaseTree.SelectedNodes
                .Where(x => x.Tag is Database)
                .Select(x => (Database)x.Tag)
                .ToList();

            var selectedTables = databaseTree.SelectedNodes
                .Where(x => x.Tag is TableReference)
                .Select(x => (TableReference)x.Tag)
                .ToList();

            AddTablesToProject(selectedDatabases, selectedTables);
        }

        /// <summary>
        /// Does nothing without an open project. Tables are added only when there is a context
        /// diagram: as UML classes on a UmlDiagram, otherwise as ERD entities, each visible in that
        /// diagram only.
        /// </summary>
        private void AddTablesToProject(List<Database> selectedDatabases, List<TableReference> selectedTables)
        {
            if (Project == null) return;

            var commands = new List<Command>();

            if (MainForm.ApplicationProcessor.ContextDiagram is { } diagram)
            {
                foreach (var tableReference in selectedTables)
                {
                    var databaseTable = tableReference?.Database?.GetTable(tableReference);
                    if (databaseTable != null)
                    {
                        IConcreteDiagramElement concreteElement = null;
                        if (diagram is UmlDiagram)
                        {
                            concreteElement = DataModelCreator.CreateConcreteUmlClass(Project, databaseTable);
                        }
                        else
                        {
                            concreteElement = DataModelCreator.CreateConcreteErdEntity(Project, databaseTable);
                        }

                        var command = new Core.Commands.CreateCommand(
                            concreteElement,
                            diagram,
                            ElementProjectVisibility.ThisDiagram);
                        commands.Add(command);
                    }
                }
            }

            // Each selected database becomes a new ERD diagram in the context folder, followed by
            // a layout command for its elements. Its window is opened in this loop, before the
            // combined command is executed.
            if (selectedDatabases.Any())
            {
                var folder = MainForm.ApplicationProcessor.GetOrCreateContextFolder();
                foreach (var database in selectedDatabases)
                {
                    var definition = DatabaseDefinition.CreateDatabaseDefinition(database);
                    var dmc = new DataModelCreator(definition);
                    var newDiagram = dmc.CreateErdDiagram(folder);
                    var command = new Core.Commands.AddNewDiagramCommand(folder, newDiagram, false);
                    commands.Add(command);

                    var layout = new Core.Commands.Layout.LayoutCommand(newDiagram.AllElements.ToList(), new EnhancedSmartLayoutMaker(Core.DiagramItems.LineStyle.Orthogonal), null);
                    commands.Add(layout);

                    MainForm.OpenNewWindowForDiagram(newDiagram);
                }
            }

            // Every collected command is executed together; this also runs when the list is empty.
            var combinedCommand = new CombinedCommand("AddTablesToProject", commands);
            Project.Execute(combinedCommand);
            MainForm.RefreshDiagram();
            MainForm.RefreshProjectTree();
        }

        private void DisconnectButton_Click(object sender, EventArgs e)
        {
            // Disconnects the last of the selected node's ancestors, or the node itself when it
            // has none, and only when that node holds a database or a server.
            if (databaseTree.SelectedNode != null)
            {
                var ancestor = databaseTree.SelectedNode.GetAllAncestors().LastOrDefault();
                if (ancestor == null) ancestor = databaseTree.SelectedNode;

                if (ancestor != null)
                {
                    if (ancestor.Tag is Database)
                    {
                        DisconnectNode(ancestor);
                    }
                    else if (ancestor.Tag is DatabaseServer)
                    {
                        DisconnectNode(ancestor);
                    }
                }
            }
        }

        private void DisconnectNode(FastTreeNode ancestor)
        {
            // Asks for confirmation with the node's text. Removing the node also drops its
            // databases or tables from the tree.
            if (Localizer.Instance.ShowLocalizedMessageBox("DisconnectDatabaseOrServer", ancestor.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information) == DialogResult.Yes)
            {
                databaseTree.RemoveNode(ancestor);
                databaseTree.RefreshTree(true);
            }
        }

        private void DatabaseTree_DoubleClick(object sender, EventArgs e)
        {
            // A double-click does the same as the add-to-project button.
            AddSelectedItemsToProject();
        }

        /// <summary>
        /// Single-node drag: only table nodes start a drag, and no layout is applied.
        /// ConvertTablesToDiagramElements returns a materialized list, so the loop after DoDragDrop
        /// returns calls RemoveReferences on the same element instances that were dragged.
        /// </summary>
        private void DatabaseTree_NodeDrag(object sender, NodeDragEventArgs e)
        {
            var selectedTable = e.Node?.Tag as TableReference;
            if (selectedTable != null)
            {
                var diagramElements = ConvertTablesToDiagramElements([selectedTable]);
                DragAndDrop.DoDragDrop(databaseTree, typeof(IEnumerable<IConcreteDiagramElement>).FullName, diagramElements, DragDropEffects.Copy);

                foreach (var element in diagramElements)
                {
                    element.RemoveReferences();
                }
            }
        }
    }
}
