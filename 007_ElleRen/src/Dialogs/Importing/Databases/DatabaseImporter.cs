/*
 * Imports a database definition into a project as entity-relationship model elements, queuing the
 * model changes as commands and executing them together as one combined command. Import builds the
 * elements in a temporary project through DataModelCreator. It maps each table schema to a target
 * repository, reusing tagged folders or queuing new ones. It then compares each element with any
 * match there to decide between insert, change or no action. Inserted elements can then be placed
 * on new or existing diagrams, and missing tables can be deleted. The element lists and the
 * schema-to-repository map are fields that Import fills, so the private helpers rely on running
 * inside Import after GetOrCreateDatabaseRepository.
 */
using GarreTix.Common.Commands;
using ElleRen.Core;
using ElleRen.Core.Comparison;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ChangeTracking;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Importing.Data;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using GarreTix.Controls.ProgressForm;
using ProgressEventArgs = ElleRen.Core.Importing.Data.ProgressEventArgs;

namespace ElleRen.Dialogs.Importing.Databases;

public class DatabaseImporter
{
	/// <summary>
	/// Maps a table schema name to the repository that holds its elements; Import replaces it with
	/// the result of GetOrCreateDatabaseRepository before any lookup uses it.
	/// </summary>
	private Dictionary<string, IElementRepository> databaseTargetRepositories = new();
	/// <summary>
	/// Collects every element marked Inserted during the current import; GenerateDiagrams only
	/// places these elements, not changed or unchanged ones.
	/// </summary>
	private List<IModelElement> newElements = new List<IModelElement>();
	private List<IModelElement> deletedElements = new List<IModelElement>();
	private List<IModelElement> changedElements = new List<IModelElement>();
	private DatabaseDefinition database;

	public DatabaseDefinition Database
	{
		get => database;
	}

	private Project project;

	public Project Project
	{
		get => project;
	}

	/// <summary>
	/// Chooses how inserted elements reach diagrams; GenerateDiagrams reads it only when
	/// CreateDiagram is true.
	/// </summary>
	private ElementAdditionMode elementAdditionMode = ElementAdditionMode.NewDiagram;

	public ElementAdditionMode ElementAdditionMode
	{
		get { return elementAdditionMode; }
		set { elementAdditionMode = value; }
	}

	/// <summary>
	/// Receives progress values: 0 at start, whatever DataModelCreator reports, then 0.9 and 1
	/// after the combined command runs.
	/// </summary>
	private Action<float> showProgressAction;

	public Action<float> ShowProgressAction
	{
		get { return showProgressAction; }
		set { showProgressAction = value; }
	}

	private bool createDiagram;

	public bool CreateDiagram
	{
		get { return createDiagram; }
		set { createDiagram = value; }
	}

	private bool oneDiagramForEachSchema;

	public bool OneDiagramForEachSchema
	{
		get { return oneDiagramForEachSchema; }
		set { oneDiagramForEachSchema = value; }
	}

	private IElementRepository targetRepository;

	public IElementRepository TargetRepository
	{
		get { return targetRepository; }
		set { targetRepository = value; }
	}

	private Diagram targetDiagram;

	public Diagram TargetDiagram
	{
		get { return targetDiagram; }
		set { targetDiagram = value; }
	}

	private bool updateExistingElements;

	public bool UpdateExistingElements
	{
		get { return updateExistingElements; }
		set { updateExistingElements = value; }
	}

	private bool deleteMissingElements;

	public bool DeleteMissingElements
	{
		get { return deleteMissingElements; }
		set { deleteMissingElements = value; }
	}

	private Folder targetFolderForDiagram;

	public Folder TargetFolderForDiagram
	{
		get { return targetFolderForDiagram; }
		set { targetFolderForDiagram = value; }
	}

	private ICommonToolSettings commonToolSettings;

	/// <summary>
	/// Only stores the inputs; the options set through properties take effect when Import is
	/// called.
	/// </summary>
	public DatabaseImporter(DatabaseDefinition database, Project project, ICommonToolSettings commonToolSettings)
	{
		this.database = database;
		this.project = project;
		this.commonToolSettings = commonToolSettings;
	}

	/// <summary>
	/// Runs the whole import and returns only diagrams newly created for the imported elements. It
	/// returns an empty list when CreateDiagram is false or an existing diagram is used.
	/// </summary>
	public List<Diagram> Import()
	{
		List<Diagram> result = new List<Diagram>();
		List<Command> commands = new List<Command>();

		ShowProgressAction?.Invoke(0);
		// The MsSql type set is added to both the real and the temporary project, so imported
		// column types resolve in each.
		AddDataTypeSet(project);

		DataModelCreator importer = new DataModelCreator(database);
		importer.Progress += new DataModelCreator.ProgressDelegate(creator_Progress);

		// The temporary project shares the common data repository, falling back to the
		// application's default profile repository when no project is set.
		Project temp = new Project("Temp", project?.CommonDataRepository ?? ApplicationProfile.Default.DefaultCommonDataRepository) { IsTemporary = true };
		AddDataTypeSet(temp);

		List<IModelElement> elements = importer.CreateModelElements(temp);

		List<string> allTableSchemas = elements.Select(x => x.GetTaggedValueText(SystemTags.TableSchema)).Distinct().ToList();

		databaseTargetRepositories = GetOrCreateDatabaseRepository(commands, allTableSchemas, elements);

		foreach (var tableSchemaGroup in elements.GroupBy(x => x.GetTaggedValueText(SystemTags.TableSchema)))
		{
			string tableSchema = tableSchemaGroup.Key;

			IElementRepository databaseTargetRepository;
			// Repository choice falls back in order: the exact schema, then the entry keyed by the
			// empty string, then the first entry in the map.
			if (databaseTargetRepositories.ContainsKey(tableSchema))
			{
				databaseTargetRepository = databaseTargetRepositories[tableSchema];
			}
			else if (databaseTargetRepositories.ContainsKey(""))
			{
				databaseTargetRepository = databaseTargetRepositories[""];
			}
			else
			{
				databaseTargetRepository = databaseTargetRepositories.FirstOrDefault().Value;
			}

			var newElementsFromSchema = new List<IModelElement>();
			foreach (var element in tableSchemaGroup.ToList())
			{
				ProcessElement(element, tableSchema, databaseTargetRepository, commands);
				// Only inserted elements are moved; changed elements stay where their existing
				// counterpart is, and unchanged ones need no command.
				if (element.ChangeTrackingState == ChangeTrackingState.Inserted)
					newElementsFromSchema.Add(element);
			}
			// This move is queued after the add commands from ProcessElement, so it runs on
			// elements already added to the project.
			commands.Add(new MoveElementsToRepositoryCommand(databaseTargetRepository, newElementsFromSchema));
		}

		if (createDiagram)
		{
			result.AddRange(GenerateDiagrams(commands, newElements));
		}
		if (deleteMissingElements)
		{
			DeleteElements(commands, database.MissingTables);
		}
		// The commands run in the order queued: folders, additions, moves, diagram changes, then
		// deletions.
		CombinedCommand command = new CombinedCommand("UpdateModel", commands);
		project.Execute(command);
		ShowProgressAction?.Invoke(0.9f);
		ShowProgressAction?.Invoke(1);
		return result;
	}

	/// <summary>
	/// Matches an imported element to an existing one in the schema's repository. Entities match on
	/// table name and schema, relations on table reference. The element is then marked Inserted
	/// (with an add command), Changed (with a change command), or NotTracked when nothing differs.
	/// </summary>
	private void ProcessElement(IModelElement element, string tableSchema, IElementRepository databaseTargetRepository, List<Command> commands)
	{
		string tableName = element.GetTaggedValueText(SystemTags.TableName);
		string tableReference = element.GetTaggedValueText(SystemTags.TableReference);

		var foundElements = databaseTargetRepository.FindModelElementsInRepository(
			x => ((x is ErdEntity) && (x.GetTaggedValueText(SystemTags.TableName) == tableName) && (x.GetTaggedValueText(SystemTags.TableSchema) == tableSchema)) ||
				 ((x is ErdRelation) && (x.GetTaggedValueText(SystemTags.TableReference) == tableReference))
		);

		// Relation ends are rewired before the comparison, so an existing relation is compared
		// against ends that point at repository entities rather than temporary ones.
		if (element is ErdRelation erdRelation)
		{
			AdjustRelationEnds(erdRelation);
		}

		if (foundElements.Count == 0)
		{
			element.ChangeTrackingState = ChangeTrackingState.Inserted;
			newElements.Add(element);

			commands.Add(new AddModelElementsCommand(project, new List<IModelElement> { element }));
		}
		else
		{
			// With several matches only the first is compared and changed.
			IModelElement foundElement = foundElements.First();
			ModelElementComparer comparer = new ModelElementComparer(foundElement, element, ComparisonMethod.ExcludingOtherElementProperties);
			HashSet<string> ignoredProperties = new HashSet<string>() { "CreationDate", "ProjectVisibility", "CustomID" };
			// Returning null leaves every other property to the comparer's normal rule; the three
			// listed properties always count as equal.
			comparer.OverrideCompareFunc = (left, right) => { if (ignoredProperties.Contains(left.Name)) { return ComparisonResultType.ResolvedEqual; } return null; };

			ComparisonResult result = comparer.Compare();
			// An identical element produces no command at all.
			if (result.OverallResult == ComparisonResultType.ResolvedEqual)
			{
				element.ChangeTrackingState = ChangeTrackingState.NotTracked;
			}
			else
			{
				element.ChangeTrackingState = ChangeTrackingState.Changed;
				changedElements.Add(element);

				commands.Add(new ChangeElementCommand(foundElement, result));
			}
		}
	}

	/// <summary>
	/// Replaces each relation end with the existing entity that has the same table name and schema,
	/// keeping the imported end when none is found or the end is null.
	/// </summary>
	private void AdjustRelationEnds(ErdRelation relation)
	{
		var fromItem = GetFromDatabaseRepository(relation.FromItem);
		if (fromItem != null)
		{
			relation.FromItem = fromItem;
		}

		var toItem = GetFromDatabaseRepository(relation.ToItem);
		if (toItem != null)
		{
			relation.ToItem = toItem;
		}
	}

	private IModelElement GetFromDatabaseRepository(IModelElement modelElement)
	{
		if (modelElement == null)
			return null;
		string tableName = modelElement.GetTaggedValueText(SystemTags.TableName);
		string tableSchema = modelElement.GetTaggedValueText(SystemTags.TableSchema);
		var foundElements = FindInDatabaseRepository(tableName, tableSchema);
		return foundElements.FirstOrDefault();
	}

	/// <summary>
	/// Queues one delete command per missing table, even when the search finds nothing for that
	/// table.
	/// </summary>
	private void DeleteElements(List<Command> commands, List<DatabaseTable> tables)
	{
		foreach (var table in tables)
		{
			string tableName = table.Name;
			string tableSchema = table.Schema;

			var foundElements = FindInDatabaseRepository(tableName, tableSchema);
			commands.Add(new DeleteFromProjectCommand(foundElements, project, false));
		}
	}

	/// <summary>
	/// Searches only the repository mapped to exactly this schema. Unlike Import it has no fallback
	/// to the empty-string key, so an unmapped schema yields an empty list.
	/// </summary>
	private List<IModelElement> FindInDatabaseRepository(string tableName, string tableSchema)
	{
		if (databaseTargetRepositories.ContainsKey(tableSchema))
		{
			IElementRepository target = databaseTargetRepositories[tableSchema];
			return target.FindModelElementsInRepository(x =>
				(x is ErdEntity) &&
				(x.GetTaggedValueText(SystemTags.TableName) == tableName) &&
				(x.GetTaggedValueText(SystemTags.TableSchema) == tableSchema)
			);
		}
		else
		{
			return new List<IModelElement>();
		}
	}

	/// <summary>
	/// Builds the schema-to-repository map in three steps: reuse existing schema repositories, find
	/// or queue the Databases system folder and a folder for this connection string, then queue one
	/// new folder per schema still unmapped.
	/// </summary>
	private Dictionary<string, IElementRepository> GetOrCreateDatabaseRepository(List<Command> commands, List<string> schemas, List<IModelElement> elements)
	{
		Dictionary<string, IElementRepository> result = new Dictionary<string, IElementRepository>();

		IEnumerable<IElementRepository> repositories = GetExistingRepositories();
		if (repositories != null)
		{
			FillSchemaRepositories(result, repositories);
		}

		Folder systemFolder = null;
		// The system folder is only needed when no target repository is given, since it is the
		// parent of the new database folder.
		if (targetRepository == null)
		{
			systemFolder = project.FindFolder(x => x.GetTaggedValue(SystemTags.SystemFolder) == "Databases");
			if (systemFolder == null)
			{
				systemFolder = new Folder(project);
				systemFolder.Name = "Databases";
				systemFolder.AddTaggedValue(new TaggedValue(SystemTags.SystemFolder, "Databases"));
				commands.Add(new AddFolderCommand(project, systemFolder));
			}
		}

		Folder databaseFolder = null;
		if (targetRepository == null)
		{
			// An existing database folder is recognised by its connection-string tag, so a second
			// import of the same database reuses it.
			databaseFolder = project.FindFolder(x => x.GetTaggedValue(SystemTags.DbRepositoryConnectionString) == database.ConnectionString.FullString);
			if (databaseFolder == null)
			{
				databaseFolder = new Folder(project);
				databaseFolder.Name = database.Name;
				databaseFolder.AddTaggedValue(new TaggedValue(SystemTags.DbRepositoryConnectionString, database.ConnectionString.FullString));
				databaseFolder.AddTaggedValue(new TaggedValue(SystemTags.DbRepositoryConnectionStringType, database.ConnectionStringType.ToString()));
				databaseFolder.AddTaggedValue(new TaggedValue(SystemTags.SystemFolder, "Databases"));
				// This nested-folder command is queued after AddFolderCommand, so the system
				// folder exists by the time it runs.
				commands.Add(new AddNestedFolderCommand(systemFolder, databaseFolder));
			}
		}
		else
		{
			// A target repository that is not a Folder leaves databaseFolder null, so no schema
			// folders are created and only repositories found earlier are mapped.
			if (targetRepository is Folder f)
			{
				databaseFolder = f;
			}
		}

		if (databaseFolder != null)
		{
			foreach (string schema in schemas)
			{
				if (!result.ContainsKey(schema))
				{
					var newFolder = new Folder(project);
					// The new folder goes into the map at once, though it joins the project only
					// when the queued command executes. ProcessElement therefore finds nothing in
					// it and marks every element of that schema Inserted.
					result.Add(schema, newFolder);
					newFolder.Name = schema;
					newFolder.Namespace = schema;
					newFolder.AddTaggedValue(new TaggedValue(SystemTags.TableSchema, schema));

					var tables = elements.Where(x => x.ContainsTaggedValue(SystemTags.TableSchema, schema, true));
					foreach (var table in tables)
					{
						string referenceValue = table.GetTaggedValueText(SystemTags.TableReference);
						// Each element of the schema adds its table reference as a tag on the
						// schema folder.
						newFolder.AddTaggedValue(new TaggedValue(SystemTags.TableReference, referenceValue));
					}
					commands.Add(new AddNestedFolderCommand(databaseFolder, newFolder));


				}
			}
		}
		return result;
	}

	/// <summary>
	/// Takes schema-tagged repositories directly, or searches inside folders for them; the first
	/// repository found for a schema wins and later duplicates are ignored.
	/// </summary>
	private void FillSchemaRepositories(Dictionary<string, IElementRepository> result, IEnumerable<IElementRepository> repositories)
	{
		foreach (IElementRepository repository in repositories)
		{
			if (repository.ContainsTag(SystemTags.TableSchema))
			{
				string schema = repository.GetTaggedValue(SystemTags.TableSchema);
				if (!result.ContainsKey(schema))
				{
					result.Add(schema, repository);
				}
			}
			else if (repository is Folder f)
			{
				IEnumerable<IElementRepository> otherRepositories = f.FindRepository(x => x.ContainsTag(SystemTags.TableSchema));
				foreach (IElementRepository otherRepository in otherRepositories)
				{
					string schema = otherRepository.GetTaggedValue(SystemTags.TableSchema);
					if (!result.ContainsKey(schema))
					{
						result.Add(schema, otherRepository);
					}
				}
			}
		}
	}

	/// <summary>
	/// With no target, returns repositories tagged with this database's connection string; with a
	/// folder target, its schema-tagged repositories; otherwise null, which
	/// GetOrCreateDatabaseRepository skips.
	/// </summary>
	private IEnumerable<IElementRepository> GetExistingRepositories()
	{
		if (targetRepository == null)
			return project.FindRepositories(x => x.ContainsTaggedValue(SystemTags.DbRepositoryConnectionString, database.ConnectionString.FullString));
		else if (targetRepository is Folder folder)
			return folder.FindRepository(x => x.ContainsTag(SystemTags.TableSchema));
		else
			return null;
	}

	/// <summary>
	/// ExistingDiagramCustom without a TargetDiagram does nothing. The diagrams chosen by
	/// AddToExistingDiagrams are not added to the result, so only new diagrams are returned.
	/// </summary>
	private IEnumerable<Diagram> GenerateDiagrams(List<Command> commands, List<IModelElement> elements)
	{
		List<Diagram> result = new List<Diagram>();
		if (elementAdditionMode == ElementAdditionMode.NewDiagram)
		{
			if (oneDiagramForEachSchema)
			{
				result.AddRange(GenerateDiagramsForSchemas(commands, elements));
			}
			else
			{
				if (elements.Count > 0)
					result.Add(GenerateDiagram(commands, elements));
			}
		}
		else if (elementAdditionMode == ElementAdditionMode.ExistingDiagramCustom && targetDiagram != null)
		{
			AddElementsToDiagram(commands, elements, targetDiagram);
		}
		else if (elementAdditionMode == ElementAdditionMode.ExistingDiagramAuto)
		{
			AddToExistingDiagrams(commands, elements);
		}
		return result;
	}

	private IEnumerable<Diagram> AddToExistingDiagrams(List<Command> commands, List<IModelElement> elements)
	{
		List<Diagram> result = new List<Diagram>();
		if (elements.Count > 0)
		{
			IEnumerable<IGrouping<string, IModelElement>> schemaGroups = GetElementsBySchema(elements);
			foreach (var schemaGroup in schemaGroups)
			{
				var schemaElements = schemaGroup.ToList();
				if (schemaElements.Count <= 0) continue;

				string schema = schemaGroup.Key;
				Diagram targetDiagram = GetDiagramForElements(schema, schemaElements);
				if (targetDiagram != null)
				{
					AddElementsToDiagram(commands, schemaElements, targetDiagram);
					result.Add(targetDiagram);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Scores every project diagram and returns the highest. The score is the share of its distinct
	/// elements in the schema. Above 0.25, it is raised by that share times the number of elements
	/// related to the new ones. For example, 4 of 8 in the schema gives 0.5, and 3 related elements
	/// make 0.5 + 0.5 × 3 = 2.0. A share of 1 in 10 stays at 0.1. Ties keep the earlier diagram,
	/// and a diagram scoring 0 is never chosen, so the result may be null.
	/// </summary>
	private Diagram GetDiagramForElements(string schema, List<IModelElement> elements)
	{
		Diagram targetDiagram = null;
		float quotient = 0;
		foreach (var diagram in project.Diagrams)
		{
			IEnumerable<IModelElement> modelElements = diagram.AllElements.Select(x => x.ModelElement).Distinct();
			if (modelElements.Count() <= 0) continue;

			int countInSchema = modelElements.Where(x => x.ContainsTaggedValue(SystemTags.TableSchema, schema, true)).Count();
			float currentQuotient = (float)countInSchema / (float)modelElements.Count();
			float currentQuotient2 = currentQuotient;
			if (currentQuotient > 0.25)
			{
				int relatedItemsCount = modelElements.Where(x => x.Relations.Any(y => elements.Contains(y.FromItem) || elements.Contains((y.ToItem)))).Count();
				currentQuotient2 += (currentQuotient * relatedItemsCount);
			}

			if (currentQuotient2 > quotient)
			{
				targetDiagram = diagram;
				quotient = currentQuotient2;
			}
		}
		return targetDiagram;
	}

	/// <summary>
	/// Creates one new diagram per schema group and sets its namespace to the schema name.
	/// </summary>
	private IEnumerable<Diagram> GenerateDiagramsForSchemas(List<Command> commands, List<IModelElement> elements)
	{
		List<Diagram> result = new List<Diagram>();
		if (elements.Count > 0)
		{
			IEnumerable<IGrouping<string, IModelElement>> schemaGroups = GetElementsBySchema(elements);
			foreach (var schemaGroup in schemaGroups)
			{
				var schemaElements = schemaGroup.ToList();
				if (schemaElements.Count <= 0) continue;

				string schema = schemaGroup.Key;
				Diagram targetDiagram = GenerateDiagram(commands, schemaElements);
				targetDiagram.Namespace = schema;
				result.Add(targetDiagram);
			}
		}
		return result;
	}

	private IEnumerable<IGrouping<string, IModelElement>> GetElementsBySchema(List<IModelElement> elements)
	{
		return elements.GroupBy(x => x.GetTaggedValueText(SystemTags.TableSchema));
	}

	/// <summary>
	/// The new diagram goes into TargetFolderForDiagram and carries the database connection string
	/// as a tag; its creation command is queued before the commands that fill it.
	/// </summary>
	private Diagram GenerateDiagram(List<Command> commands, List<IModelElement> elements)
	{
		EntityRelationshipDiagram targetDiagram = new EntityRelationshipDiagram(targetFolderForDiagram);
		targetDiagram.AddTaggedValue(new TaggedValue(SystemTags.ConnectionString, database.ConnectionString.FullString));
		commands.Add(new AddNewDiagramCommand(targetFolderForDiagram, targetDiagram, false));
		AddElementsToDiagram(commands, elements, targetDiagram);
		return targetDiagram;
	}

	private void AddElementsToDiagram(List<Command> commands, List<IModelElement> elements, Diagram targetDiagram)
	{
		if (targetDiagram == null) return;

		List<IModelElement> allElements = new List<IModelElement>();
		// Ordering by the relation test puts non-relations first, since false sorts before true,
		// so entities are queued before the relations that join them.
		foreach (IModelElement element in elements.OrderBy(x => x is IAbstractRelation))
		{
			if (element is IAbstractRelation relation)
			{
				// A relation is skipped when either end is neither in this batch nor already on
				// the diagram, so no relation is drawn with a missing end.
				if ((!elements.Contains(relation.FromItem) && !targetDiagram.Contains(relation.FromItem)) ||
					(!elements.Contains(relation.ToItem) && !targetDiagram.Contains(relation.ToItem)))
				{
					continue;
				}
			}
			commands.Add(new AddConcreteElementToDiagramCommand(targetDiagram, element, commonToolSettings));
			allElements.Add(element);
		}

		// Only the elements actually added are passed to the layout, which is queued after all the
		// additions.
		commands.Add(new FutureLayoutCommand(targetDiagram, allElements, new EnhancedSmartLayoutMaker(LineStyle.StraightWithGaps)));

	}

	/// <summary>
	/// Adds the MsSql type set only if the project does not already use one for that language. It
	/// also makes that set the default, and does nothing when the common data repository has no
	/// such set.
	/// </summary>
	private void AddDataTypeSet(Project project)
	{
		if (!project.TypeManager.UsedTypeSets.Any(x => x.Language == "MsSql"))
		{
			var typeSet = project.CommonDataRepository.GetTypeSetForLanguage("MsSql");
			if (typeSet != null)
			{
				project.TypeManager.AddUsedTypeSet(typeSet);
				project.DefaultTypeSetName = typeSet.Name;
			}
		}
	}

	/// <summary>
	/// Forwards DataModelCreator progress unchanged to ShowProgressAction.
	/// </summary>
	private void creator_Progress(object sender, ProgressEventArgs e)
	{
		ShowProgressAction?.Invoke(e.Progress);
	}
}
