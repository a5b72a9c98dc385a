/*
 * Compares the project's database-tagged elements with the live schema and turns the differences
 * into a change script that can be run against the database. After construction, OnLoad reads a
 * connection-string tag from the diagram or target folder and resolves it to a ConnectionString.
 * GenerateDeploymentData then imports the current schema into a scratch project, compares each
 * project element with it, and fills deployedElements. BindDeployment shows those results as
 * checked nodes grouped by result, and GenerateScript renders the checked elements through the
 * selected template into the editor. The selectionChanged flag links tree checks to script
 * regeneration, and OK runs the editor text statement by statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Cloning;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Comparison;
using ElleRen.Core.CustomLists;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Generation.SourceCode;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Importing.Data;
using ElleRen.Core.Projecting;
using ElleRen.DiagramControl;
using ElleRen.Dialogs.Importing.Databases;
using System.Data.SqlClient;

namespace ElleRen.Dialogs.Deployment.Database;

public partial class DeployDatabaseForm : DialogForm
{
    /// <summary>
    /// Source project. LoadAndBindDatabaseRepositories, GetProjectElementsForConnectionString and
    /// the template processor all read it.
    /// </summary>
    private Project project;
    private Folder targetFolder;
    /// <summary>
    /// Stays null when the (Project, Folder) constructor is used; BindDiagramRepository then falls
    /// back to targetFolder's tags.
    /// </summary>
    private Diagram diagram;
    /// <summary>
    /// Repositories carrying a DbRepositoryConnectionString tag, gathered once in the constructor
    /// and searched again in BindDiagramRepository.
    /// </summary>
    private IElementRepository[] databaseRepositories;

    /// <summary>
    /// Scratch project that receives the clones of existing elements. It is replaced on every
    /// GenerateDeploymentData call.
    /// </summary>
    private Project deploymentProject;
    /// <summary>
    /// Keys are the original element for New and Deleted entries and a clone in deploymentProject
    /// for every other entry. Values are the comparison against the database.
    /// </summary>
    private Dictionary<IModelElement, ComparisonResult> deployedElements;
    /// <summary>
    /// Null until GenerateDeploymentData runs; while null, GenerateScript returns an empty string.
    /// </summary>
    private DatabaseDefinition database;

    /// <summary>
    /// Cached by ApplyLocalization; BindDeployment needs it for the group node captions.
    /// </summary>
    private SpecializedLocalizer localizer;
    /// <summary>
    /// Set when a tree checkbox changes and cleared by GenerateScript, so switching tabs
    /// regenerates only after the checks actually changed.
    /// </summary>
    private bool selectionChanged;

    public override string LocalizedFormName
    {
        get { return "DeployDatabaseForm"; }
    }

    /// <summary>
    /// InitializeComponent must run before any control is touched. project must be set before
    /// LoadAndBindDatabaseRepositories, which queries it.
    /// </summary>
    public DeployDatabaseForm(Project project, Folder targetFolder)
    {
        InitializeComponent();
        InitializeScalingAndTheme();
        SetMinimumSize(250, 315);
        this.project = project;
        this.targetFolder = targetFolder;
        LoadAndBindDatabaseRepositories();
    }

    /// <summary>
    /// Templates are bound only here; with the other constructor the template combo stays empty and
    /// GetChangeScriptTemplateFor always uses the default path.
    /// </summary>
    public DeployDatabaseForm(Diagram diagram)
        : this(diagram?.Project, diagram?.Folder)
    {
        this.diagram = diagram;
        BindTemplates();
    }

    protected override void OnLoad(System.EventArgs e)
    {
        base.OnLoad(e);

        // Runs after base loading because it may query the database and open a selection dialog
        // owned by this form.
        BindDiagramRepository();
    }

    private void BindTemplates()
    {
        // Throws if the template collection has no "SqlDdl" entry.
        List<SourceCodeTemplate> templates = SourceCodeTemplates.Templates["SqlDdl"].ToList();

        scriptTemplateComboBox.BeginUpdate();
        // The "(Auto)" string at index 0 is not a SourceCodeTemplate, so selecting it makes
        // GetChangeScriptTemplateFor choose the template itself.
        scriptTemplateComboBox.AddItem("(Auto)");
        foreach (var template in templates)
        {
            scriptTemplateComboBox.AddItem(template);
        }
        scriptTemplateComboBox.SelectedIndex = 0;
        scriptTemplateComboBox.EndUpdate();
    }

    private void BindDiagramRepository()
    {
        TaggedValue diagramConnectionTag = null;

        if (diagram != null)
        {
            // A diagram's tag wins; the folder is consulted only when no diagram was given.
            diagramConnectionTag = diagram.TaggedValues.FirstOrDefault(x => x.Name == SystemTags.ConnectionString);
        }
        else if (targetFolder != null)
        {
            diagramConnectionTag = targetFolder.TaggedValues.FirstOrDefault(x => x.Name == SystemTags.ConnectionString);
        }

        // Without a tag nothing is compared, so the tree and the script stay empty and OK would
        // use whatever the connection control holds.
        if (diagramConnectionTag != null)
        {
            string connectionString = diagramConnectionTag.Text;
            // Matches on the raw tag text; if no repository matches, null is assigned and the
            // combo shows no match.
            var associatedRepository = databaseRepositories.FirstOrDefault(x => x.ContainsTaggedValue(SystemTags.DbRepositoryConnectionString, connectionString));
            repositoriesComboBox.SelectedValue = associatedRepository;

            var completeConnectionString = GetCompleteConnectionString(connectionString);
            GenerateDeploymentData(completeConnectionString);

            changeScriptCodeEditor.Text = GenerateScript();
        }
    }

    private string GenerateScript()
    {
        if (database == null)
            return "";

        // Cleared before rendering so a later tab switch does not re-render the same selection.
        selectionChanged = false;

        var template = Template.Load(GetChangeScriptTemplateFor(database.ConnectionStringType));
        // The template sees the whole project plus the checked change elements as its input.
        var templateProcessor = new TemplateProcessor(template, project, GetSelectedChanges());
        templateProcessor.Process();
        return templateProcessor.OutputString;
    }

    private List<IModelElement> GetSelectedChanges()
    {
        // Group nodes carry no DataModelChange tag, so OfType drops them and only checked element
        // nodes remain.
        var changes = changesTree.GetCheckedNodes()
                .Select(x => x.Tag)
                .OfType<DataModelChange>()
                .Select(x => x.Element)
                .ToList();
        return changes;
    }

    private GarreTixPath GetChangeScriptTemplateFor(ConnectionStringType connectionStringType)
    {
        var template = scriptTemplateComboBox.SelectedItem as SourceCodeTemplate;
        if (template != null)
        {
            return template.Path;
        }
        else
        {
            // Every connection-string type currently resolves to the SqlDdl "Changes" template.
            switch (connectionStringType)
            {
                default:
                    return SourceCodeTemplates.GetTemplatePath("SqlDdl", "Changes");
            }
        }
    }

    public override SpecializedLocalizer ApplyLocalization()
    {
        // Cached so BindDeployment can localize the group captions.
        localizer = base.ApplyLocalization();
        return localizer;
    }

    private void GenerateDeploymentData(ConnectionString connectionString)
    {
        // Must be assigned first: CreateDatabaseDefinition reads the type, string and database
        // back from the connection control.
        connectionControl.ConnectionString = connectionString;
        ElleRen.Core.Importing.Data.Database db = connectionControl.GetDatabase();

        var currentDatabaseProject = new Project("CurrentDatabase", ApplicationProfile.Default.DefaultCommonDataRepository);
        deploymentProject = new Project("Deployment",
            ApplicationProfile.Default.DefaultCommonDataRepository);
        var projectDbElements = GetProjectElementsForConnectionString(connectionString, deploymentProject);
        database = CreateDatabaseDefinition(projectDbElements);
        var importer = new DatabaseImporter(database, currentDatabaseProject, project.ApplicationProcessor.Canvas?.CommonToolSettings ?? ApplicationToolSettings.Default);

        // With these flags the import only fills currentDatabaseProject with the live schema: no
        // diagrams, no updates and no deletions.
        importer.UpdateExistingElements = false;
        importer.CreateDiagram = false;
        importer.DeleteMissingElements = false;
        importer.TargetFolderForDiagram = null;
        importer.TargetDiagram = null;
        importer.OneDiagramForEachSchema = false;
        importer.Import();

        // Only imported elements carrying both a table-name and a schema tag can be matched below.
        List<IModelElement> currentElements = currentDatabaseProject.FindModelElements(x => x.HasTaggedValue(SystemTags.TableName)
            && x.HasTaggedValue(SystemTags.TableSchema));


        deployedElements = new Dictionary<IModelElement, ComparisonResult>();
        foreach (var element in projectDbElements)
        {
            // Deleted placeholders exist only in the project's records, so their stored previous
            // state is compared with the sides swapped.
            if (element.ChangeTrackingState == ChangeTrackingState.Deleted)
            {
                var comparer = element.GetComparerWithPreviousState();
                comparer.SwitchSides();
                var compareResult = comparer.Compare();
                deployedElements.Add(element, compareResult);
            }
            else if (element.ChangeTrackingState == ChangeTrackingState.New)
            {
                // New elements are compared with their stored previous state as is, and the
                // original element becomes the key.
                var comparer = element.GetComparerWithPreviousState();
                var compareResult = comparer.Compare();
                deployedElements.Add(element, compareResult);
            }
            else
            {
                // For other elements, two separate clones of the base state are taken, each
                // skipping Diagram objects and forcing the element itself to be cloned. The first
                // becomes the project side, the second is overwritten with database values.
                var elementBase = element.Base;
                var cloner = new Cloner(new Type[] { typeof(Diagram) });
                cloner.EnforcedCloningElements.Add(element);
                IModelElement targetElement = (IModelElement)cloner.Clone(elementBase).Model;

                var currentElementCloner = new Cloner(new Type[] { typeof(Diagram) });
                currentElementCloner.EnforcedCloningElements.Add(element);
                var currentElement = ((IModelElement)currentElementCloner.Clone(elementBase).Model);
                // The repository is cleared before adding the clone to deploymentProject.
                targetElement.Repository = null;
                deploymentProject.AddElementToRepository(targetElement);

                string tableName = element.GetTaggedValueText(SystemTags.TableName);
                string tableSchema = element.GetTaggedValueText(SystemTags.TableSchema);
                // Pairs with the imported table by table name and schema tags. If nothing matches,
                // matchFound is null and SetRelevantProperties leaves currentElement as an
                // unmodified clone.
                var matchFound = currentElements.FirstOrDefault(x => x.ContainsTaggedValue(SystemTags.TableName, tableName, true)
                    && x.ContainsTaggedValue(SystemTags.TableSchema, tableSchema, true));
                SetRelevantProperties(currentElement, matchFound);
                currentElement.ProjectVisibility = targetElement.ProjectVisibility;
                // Copied from the target so the comparer judges content only, not visibility or
                // tracking state.
                currentElement.ChangeTrackingState = targetElement.ChangeTrackingState;
                // Installing the database-filled clone as previous state makes the comparison run
                // from the live database to the project.
                targetElement.PreviousModelState = currentElement;

                var comparer = targetElement.GetComparerWithPreviousState();
                var compareResult = comparer.Compare();
                deployedElements.Add(targetElement, compareResult);
                // The clone's tracking state is replaced with the comparison verdict, for example
                // Changed when only a column type differs.
                targetElement.ChangeTrackingState = GetChangeState(compareResult.OverallResult);
            }
        }

        BindDeployment(deployedElements);
    }

    /// <summary>
    /// Acts only when both elements are ErdEntity; otherwise nothing is copied. It writes
    /// live-database values onto targetElement, the clone, and also stamps identities onto the
    /// imported source objects.
    /// </summary>
    private void SetRelevantProperties(IModelElement targetElement, IModelElement sourceElement)
    {
        if (sourceElement is ErdEntity sourceEntity && targetElement is ErdEntity targetEntity)
        {
            targetEntity.Name = sourceEntity.Name;

            // The entity description is copied only when exactly one side is empty. For example,
            // "Orders" vs "" becomes "", but "A" vs "B" keeps "A".
            if (String.IsNullOrEmpty(targetEntity.Description) != String.IsNullOrEmpty(sourceEntity.Description))
                targetEntity.Description = sourceEntity.Description;

            targetEntity.PrimaryKeyConstraintName = sourceEntity.PrimaryKeyConstraintName;

            foreach (var targetEntityAttribute in targetEntity.Attributes)
            {
                string columnName = targetEntityAttribute.GetTaggedValueText(SystemTags.ColumnName);
                // Columns are paired by their ColumnName tag; project columns without a database
                // counterpart keep their own values.
                var currentAttribute = sourceEntity.Attributes.FirstOrDefault(x => x.ContainsTaggedValue(SystemTags.ColumnName, columnName, true));
                if (currentAttribute != null)
                {
                    // The database column takes the project column's ObjectUniqueID, so both sides
                    // of the comparison carry the same identity.
                    currentAttribute.ObjectUniqueID = targetEntityAttribute.ObjectUniqueID;
                    targetEntityAttribute.Name = currentAttribute.Name;
                    targetEntityAttribute.Type = currentAttribute.Type;
                    targetEntityAttribute.TypeSize = currentAttribute.TypeSize;
                    targetEntityAttribute.IsNullable = currentAttribute.IsNullable;
                    targetEntityAttribute.DefaultValue = currentAttribute.DefaultValue;
                    targetEntityAttribute.DefaultValueConstraintName = currentAttribute.DefaultValueConstraintName;
                    // Unlike the entity description, a column description is also copied whenever
                    // the database value is non-empty and differs.
                    if (String.IsNullOrEmpty(targetEntityAttribute.Description) != String.IsNullOrEmpty(currentAttribute.Description)
                        || !String.IsNullOrEmpty(currentAttribute.Description) && currentAttribute.Description != targetEntityAttribute.Description)
                        targetEntityAttribute.Description = currentAttribute.Description;
                    targetEntityAttribute.IsPrimaryKey = currentAttribute.IsPrimaryKey;
                    targetEntityAttribute.IsForeignKey = currentAttribute.IsForeignKey;
                    targetEntityAttribute.IsAutoIncrement = currentAttribute.IsAutoIncrement;
                }
            }

            foreach (var targetIndex in targetEntity.Indexes)
            {
                string indexName = targetIndex.GetTaggedValueText(SystemTags.IndexName);
                // Indexes are paired by IndexName tag, and only the name and uniqueness are
                // copied.
                var currentIndex = sourceEntity.Indexes.FirstOrDefault(x => x.ContainsTaggedValue(SystemTags.IndexName, indexName, true));
                if (currentIndex != null)
                {
                    currentIndex.ObjectUniqueID = targetIndex.ObjectUniqueID;
                    targetIndex.Name = currentIndex.Name;
                    targetIndex.IsUnique = currentIndex.IsUnique;
                }
            }
        }
    }

    private ChangeTrackingState GetChangeState(ComparisonResultType type)
    {
        switch (type)
        {
            case ComparisonResultType.New:
                return ChangeTrackingState.New;
            case ComparisonResultType.Deleted:
                return ChangeTrackingState.Deleted;
            case ComparisonResultType.Changed:
                return ChangeTrackingState.Changed;
            default:
                // Any other result, including Unchanged itself, maps to Unchanged.
                return ChangeTrackingState.Unchanged;
        }
    }

    private void BindDeployment(Dictionary<IModelElement, ComparisonResult> deployedElements)
    {
        // Rebuilds from scratch: the four group nodes are always created, even when they end up
        // empty.
        changesTree.Clear();
        var newPanel = changesTree.AddNode(new FastTreeNode(localizer.Get("New", true)));
        var changedPanel = changesTree.AddNode(new FastTreeNode(localizer.Get("Changed", true)));
        var deletedPanel = changesTree.AddNode(new FastTreeNode(localizer.Get("Deleted", true)));
        var unchangedPanel = changesTree.AddNode(new FastTreeNode(localizer.Get("Unchanged", true)));

        foreach (var elementChange in deployedElements)
        {
            // A result outside these four values gets no node and cannot be checked into the
            // script.
            switch (elementChange.Value.OverallResult)
            {
                case ComparisonResultType.Unchanged:
                    unchangedPanel.AddNode(GetTableNode(elementChange));
                    break;
                case ComparisonResultType.Changed:
                    changedPanel.AddNode(GetTableNode(elementChange));
                    break;
                case ComparisonResultType.New:
                    newPanel.AddNode(GetTableNode(elementChange));
                    break;
                case ComparisonResultType.Deleted:
                    deletedPanel.AddNode(GetTableNode(elementChange));
                    break;
            }

        }

        changesTree.Expand(1, false);
    }

    private FastTreeNode GetTableNode(KeyValuePair<IModelElement, ComparisonResult> elementChange)
    {
        FastTreeNode tableNode = new FastTreeNode();
        tableNode.Name = elementChange.Key.Name;
        tableNode.Text = elementChange.Key.Name;
        tableNode.Tag = new DataModelChange(elementChange.Key, elementChange.Value);
        // Every node starts checked, so by default the script covers every difference, including
        // unchanged entries.
        tableNode.IsChecked = true;
        return tableNode;
    }

    private DatabaseDefinition CreateDatabaseDefinition(List<IModelElement> projectDbElements)
    {
        var databaseDefinition = new DatabaseDefinition();
        databaseDefinition.ConnectionStringType = connectionControl.GetConnectionStringType();
        databaseDefinition.ConnectionString = connectionControl.ConnectionString;
        // Table lookups go through the Database object obtained from the connection control, not
        // through the imported project.
        var databaseName = connectionControl.GetDatabase();
        databaseDefinition.Name = databaseName.Name;

        foreach (var element in projectDbElements)
        {
            // Relations contribute no table to the definition.
            if (element is ErdRelation erdRelation)
            {
                string relationReference = element.GetTaggedValueText(SystemTags.TableReference);
            }
            else
            {
                string tableName = element.GetTaggedValueText(SystemTags.TableName);
                string schemaName = element.GetTaggedValueText(SystemTags.TableSchema);

                // Elements without a table-name tag are skipped. A missing schema tag still
                // produces a lookup with a null schema.
                if (tableName != null)
                {
                    var tableRef = new TableReference(databaseName, schemaName, tableName);
                    var table = databaseName.GetTable(tableRef);
                    databaseDefinition.Tables.Add(table);
                }
            }
        }

        return databaseDefinition;
    }

    private List<IModelElement> GetProjectElementsForConnectionString(ConnectionString connectionString, Project tempProject)
    {
        List<IModelElement> projectDbElements = new List<IModelElement>();
        // Only the first repository whose tag equals connectionString.FullString is used; with
        // none, an empty list is returned.
        IElementRepository matchingRepository = project.FindRepositories(x => x.ContainsTaggedValue(SystemTags.DbRepositoryConnectionString, connectionString.FullString)).FirstOrDefault();

        if (matchingRepository != null)
        {
            var matchingFolder = matchingRepository as Folder;
            if (matchingFolder != null)
            {
                projectDbElements = new List<IModelElement>();
                projectDbElements.AddRange(matchingRepository.Elements);
                // For a folder, the list holds its direct elements plus the elements of every
                // sub-repository tagged as a table schema.
                var tableSchemaRepositories = matchingFolder.FindRepository(x => x.ContainsTag(SystemTags.TableSchema));
                foreach (var tableSchemaRepository in tableSchemaRepositories)
                {
                    projectDbElements.AddRange(tableSchemaRepository.Elements);
                    // The schema repository's TableReference tags list the tables recorded for it,
                    // as "schema.table" strings.
                    var tableReferences = tableSchemaRepository.GetTaggedValues(SystemTags.TableReference).OfType<string>();
                    foreach (string table in tableReferences)
                    {
                        var matchingTable = projectDbElements.FirstOrDefault(x => x.ContainsTaggedValue(SystemTags.TableReference, table, true));
                        if (matchingTable == null)
                        {
                            // A recorded reference with no element becomes a Deleted placeholder.
                            // For example, "dbo.Orders" gives schema "dbo" and name "Orders";
                            // "a.b.c" splits into three parts and is ignored.
                            var splitTable = table.Split('.');
                            if (splitTable.Length == 2)
                            {
                                string tableSchema = splitTable[0];
                                string tableName = splitTable[1];
                                ErdEntity newEntity = new ErdEntity(tempProject, tableName);
                                newEntity.AddTaggedValue(new TaggedValue(SystemTags.TableReference, table));
                                newEntity.AddTaggedValue(new TaggedValue(SystemTags.TableName, tableName));
                                newEntity.AddTaggedValue(new TaggedValue(SystemTags.TableSchema, tableSchema));
                                newEntity.ChangeTrackingState = ChangeTrackingState.Deleted;
                                projectDbElements.Add(newEntity);
                            }
                        }
                    }

                    // Runs once per schema repository over the whole list gathered so far, so the
                    // last schema's references decide the final states.
                    foreach (var element in projectDbElements)
                    {
                        string tableName = element.GetTaggedValueText(SystemTags.TableReference);
                        if (tableName == null)
                            tableName = (element.Repository.Namespace ?? element.Repository.Name) + "." + element.Name;
                        var foundTable = tableReferences.FirstOrDefault(x => x == tableName);
                        if (foundTable == null)
                        {
                            // Not in this schema's references means it is new in the project; a
                            // found reference resets to Unchanged, while Deleted placeholders keep
                            // their state.
                            element.ChangeTrackingState = ChangeTrackingState.New;
                        }
                        else
                        {
                            if (element.ChangeTrackingState != ChangeTrackingState.Deleted)
                                element.ChangeTrackingState = ChangeTrackingState.Unchanged;
                        }
                    }
                }
            }
            else
            {
                // A non-folder repository contributes only its direct elements, with their
                // existing tracking states.
                projectDbElements = new List<IModelElement>(matchingRepository.Elements);
            }
        }

        return projectDbElements;
    }

    private ConnectionString GetCompleteConnectionString(string connectionString)
    {
        // Comparison uses trimmed full strings, and a stored match is returned as the complete
        // object.
        var found = ConnectionStringManager.Instance.ConnectionStrings.FirstOrDefault(x => x.FullString.Trim() == connectionString.Trim());
        if (found != null)
            return found;

        ConnectionString storedConnectionString = null;
        string currentConnectionString = connectionString;
        // The "<*****>" marker is removed and the user completes the remaining string in a
        // selection dialog.
        if (currentConnectionString.Contains("<*****>"))
        {
            currentConnectionString = currentConnectionString.Replace("<*****>", "");
            using var dbSelectionForm = new DatabaseSelectionForm(new ConnectionString(ConnectionStringType.OleDb, "", currentConnectionString, true));
            dbSelectionForm.Owner = this;
            if (dbSelectionForm.ShowDialog() == DialogResult.OK)
            {
                storedConnectionString = dbSelectionForm.ConnectionString;
            }
        }

        // When the dialog is cancelled or no marker was present, the text is wrapped as a
        // CustomConnectionType.
        if (storedConnectionString != null)
            return storedConnectionString;
        else
            return new ConnectionString(ConnectionStringType.CustomConnectionType, "", currentConnectionString, true);
    }

    private void LoadAndBindDatabaseRepositories()
    {
        databaseRepositories = project.FindRepositories(x => x.ContainsTag(SystemTags.DbRepositoryConnectionString)).ToArray();
        repositoriesComboBox.Clear();
        // NoRepository occupies index 0, so the selection starts at "none" even when repositories
        // exist.
        repositoriesComboBox.AddItem(NoRepository.Instance);
        repositoriesComboBox.AddItems(databaseRepositories);

        repositoriesComboBox.DisplayMember = "Name";
        repositoriesComboBox.SelectedIndex = 0;

        // With no tagged repositories, the chooser and its label are disabled.
        if (databaseRepositories.Length == 0)
        {
            updateRepositoryLabel.Enabled = false;
            repositoriesComboBox.Enabled = false;
        }
    }

    private void OkButton_Click(object sender, System.EventArgs e)
    {
        // Runs the text last rendered into the editor, not a fresh rendering.
        string script = changeScriptCodeEditor.Text;
        ConnectionString connectionString = connectionControl.ConnectionString;
        if (string.IsNullOrWhiteSpace(connectionString.FullString))
        {
            Localizer.Instance.ShowLocalizedMessageBox("DeployEmptyConnectionString", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // okButton's DialogResult is OK in the designer; resetting it to None keeps the dialog
            // open.
            DialogResult = DialogResult.None;
        }
        else
            Deploy(connectionString, script);
    }

    private void Deploy(ConnectionString connectionString, string script)
    {
        // Statements are executed only for CustomConnectionType; other types return without
        // touching the database.
        if (connectionString.Type == ConnectionStringType.CustomConnectionType)
        {
            // Assume SQL Server now
            using (var connection = new SqlConnection(connectionString.FullString))
            {
                connection.Open();
                // The script is split into separate statements, each executed on the same open
                // connection. There is no transaction, so an exception stops the run and leaves
                // earlier statements applied.
                var splitStatements = StringUtils.SplitSqlScript(script);
                foreach (var statement in splitStatements)
                {
                    using (var cmd = connection.CreateCommand())
                    {
                        cmd.CommandText = statement;
                        int rowsAffected = cmd.ExecuteNonQuery();
                    }
                }

                connection.Close();
            }
        }
    }

    private void ConnectionControl_ConnectionStringConfirmed(object sender, System.EventArgs e)
    {

    }

    private void RepositoriesComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {

    }

    private void TabControl_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Re-renders only if a checkbox changed since the last GenerateScript.
        if (selectionChanged)
            UpdateScript();
    }

    private void UpdateScript()
    {
        changeScriptCodeEditor.Text = GenerateScript();
    }

    private void ChangesTree_AfterCheck(object sender, NodeEventArgs e)
    {
        // Only marks the selection as dirty; the script is rebuilt on the next tab switch or
        // template change.
        selectionChanged = true;
    }

    private void ScriptTemplateComboBox_Load(object sender, System.EventArgs e)
    {

    }

    private void ScriptTemplateComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // A template change always re-renders, regardless of selectionChanged.
        UpdateScript();
    }
}
