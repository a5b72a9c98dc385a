using ElleRen.Core;
using ElleRen.Core.ChangeTracking;
using GarreTix.Common;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ChangeTracking;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.Comparison;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Importing.Data;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using GarreTix.Controls.ProgressForm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Dialogs.Importing.Databases
{
    public class DatabaseImporter
    {
        private DatabaseDefinition database;
        /// <summary>
        /// The database being imported.
        /// </summary>
        public DatabaseDefinition Database { get { return this.database; } }

        private Project project;
        /// <summary>
        /// The project to receive the database elements.
        /// </summary>
        public Project Project { get { return this.project; } }

        private ElementAdditionMode elementAdditionMode;
        /// <summary>
        /// Indicates how elements should be added to diagrams.
        /// </summary>
        public ElementAdditionMode ElementAdditionMode { get { return this.elementAdditionMode; } set { this.elementAdditionMode = value; } }

        private Action<float> showProgressAction;
        /// <summary>
        /// Indicates that progress via the progress bar should be shown to the user.
        /// </summary>
        public Action<float> ShowProgressAction { get { return this.showProgressAction; } set { this.showProgressAction = value; } }

        private bool createDiagram;
        /// <summary>
        /// Indicates that a diagram should be created if the model is being imported 
        /// into the project for the first time.
        /// </summary>
        public bool CreateDiagram { get { return this.createDiagram; } set { this.createDiagram = value; } }

        private bool oneDiagramForEachSchema;
        /// <summary>
        /// Indicates that each schema should get its own diagram.
        /// This only applies if new diagrams are being created.
        /// </summary>
        public bool OneDiagramForEachSchema { get { return this.oneDiagramForEachSchema; } set { this.oneDiagramForEachSchema = value; } }

        private IElementRepository targetRepository;
        /// <summary>
        /// The repository to get or create child repositories for the schemas.
        /// </summary>
        public IElementRepository TargetRepository { get { return this.targetRepository; } set { this.targetRepository = value; } }

        private Diagram targetDiagram;
        /// <summary>
        /// The target diagram where the elements should be added.
        /// </summary>
        public Diagram TargetDiagram { get { return this.targetDiagram; } set { this.targetDiagram = value; } }

        private bool updateExistingElements;
        /// <summary>
        /// Indicates that existing elements should be updated with the database definitions.
        /// </summary>
        public bool UpdateExistingElements { get { return this.updateExistingElements; } set { this.updateExistingElements = value; } }

        private bool deleteMissingElements;
        /// <summary>
        /// Indicates that elements not represented in the database should be deleted from the project.
        /// </summary>
        public bool DeleteMissingElements { get { return this.deleteMissingElements; } set { this.deleteMissingElements = value; } }

        private Folder targetFolderForDiagram;
        /// <summary>
        /// Folder to add a new diagram to.  This is used when not using an existing diagram.
        /// </summary>
        public Folder TargetFolderForDiagram { get { return this.targetFolderForDiagram; } set { this.targetFolderForDiagram = value; } }

        /// <summary>
        /// The repositories of model elements under the project keyed by the database schema.
        /// </summary>
        private Dictionary<string, IElementRepository> databaseTargetRepositories = new Dictionary<string, IElementRepository>();

        /// <summary>
        /// The new elements being added to the project.
        /// </summary>
        private List<IModelElement> newElements = new List<IModelElement>();

        /// <summary>
        /// Elements deleted from the project.
        /// </summary>
        private List<IModelElement> deletedElements = new List<IModelElement>();

        /// <summary>
        /// Elements modified in the project.
        /// </summary>
        private List<IModelElement> changedElements = new List<IModelElement>();

        /// <summary>
        /// Creates a new import tool for a database and project.
        /// </summary>
        /// <param name="database">The database to get the data from.</param>
        /// <param name="project">The project to import into.</param>
        public DatabaseImporter(DatabaseDefinition database, Project project)
        {
            this.database = database;
            this.project = project;
        }

        /// <summary>
        /// Runs the database import.
        /// </summary>
        /// <returns>The diagrams added to the project.</returns>
        public List<Diagram> Import()
        {
            List<Diagram> addedDiagrams = new List<Diagram>();
            List<Command> commands = new List<Command>();

            ShowProgressAction(0);

            AddDataTypeSet(project);

            DataModelCreator creator = new DataModelCreator(database);
            creator.Progress += creator_Progress;

            // create the model with a temp project so no changes occur to the project
            // until they are added
            Project tempProject = new Project("Temp");
            // The temp project needs the same type set as the target so column types resolve the
            // same way in both.
            AddDataTypeSet(tempProject);
            var modelElements = creator.CreateModelElements(tempProject);

            // Schemas are taken before grouping so every schema that needs a folder is known
            // before any element is placed.
            var modelElementSchemas = modelElements.Select(x => x.GetTaggedValueText(SystemTags.TableSchema)).Distinct().ToList();

            databaseTargetRepositories = this.GetOrCreateDatabaseRepository(commands, modelElementSchemas);

            foreach (var schemaGroup in modelElements.GroupBy(x => x.GetTaggedValueText(SystemTags.TableSchema)))
            {
                string schema = schemaGroup.Key;
                IElementRepository targetRepoForSchema = null;
                // Repository fallback order is the exact schema, then the empty-schema key, then
                // any repository. FirstOrDefault on an empty dictionary yields a null repository.
                if (this.databaseTargetRepositories.ContainsKey(schema))
                {
                    targetRepoForSchema = this.databaseTargetRepositories[schema];
                }
                else if (this.databaseTargetRepositories.ContainsKey(string.Empty))
                {
                    targetRepoForSchema = this.databaseTargetRepositories[string.Empty];
                }
                else
                {
                    targetRepoForSchema = this.databaseTargetRepositories.FirstOrDefault().Value;
                }
                List<IModelElement> newElementsForSchema = new List<IModelElement>();
                foreach (IModelElement element in schemaGroup.ToList())
                {
                    ProcessElement(element, schema, targetRepoForSchema, commands);
                    // ProcessElement sets the tracking state, so this check must come after that
                    // call.
                    if (element.ChangeTrackingState == ChangeTrackingState.New)
                    {
                        newElementsForSchema.Add(element);
                    }
                }
                // Only new elements are moved. Existing matches stay in whatever repository they
                // already occupy.
                commands.Add(new MoveElementsToRepositoryCommand(targetRepoForSchema, newElementsForSchema));
            }
            
            if (this.createDiagram)
            {
                // Only elements new to the project are put on diagrams. Changed or unchanged ones
                // are left where they are drawn.
                addedDiagrams.AddRange(this.GenerateDiagrams(commands, this.newElements));
            }

            if (this.deleteMissingElements)
            {
                this.DeleteElements(commands, this.database.MissingTables);
            }

            // All steps run in list order as one command. Folder creation is queued before element
            // moves and diagram additions that depend on those folders.
            CombinedCommand command = new CombinedCommand("UpdateModel", commands);
            this.project.Execute(command);

            // The 0.9 and 1 values are reported back to back after the command has run.
            ShowProgressAction(.9f);

            ShowProgressAction(1);
            return addedDiagrams;
        }

        /// <summary>
        /// Sees if an element is already in the project, and if not sets it to be added to the project.
        /// </summary>
        /// <param name="element">The element to check.</param>
        /// <param name="tableSchema">The schema of the table represented by this element.</param>
        /// <param name="commands">The commands to execute (in order) to import the database to the project.</param>
        private void ProcessElement(IModelElement element, string tableSchema, IElementRepository databaseTargetRepository, List<Command> commands)
        {
            string tableName = element.GetTaggedValueText(SystemTags.TableName);
            string tableReference = element.GetTaggedValueText(SystemTags.TableReference);

            // get the repository contains tags for table schema matching the element's value
            List<IModelElement> existingElements = databaseTargetRepository.FindModelElementsInRepository(delegate(IModelElement x) 
            {
                // Entities match on table name plus schema. Relations match on table reference
                // alone, with no schema.
                return (x is ErdEntity
                    && x.GetTaggedValueText(SystemTags.TableName) == tableName
                    && x.GetTaggedValueText(SystemTags.TableSchema) == tableSchema)
                    || (x is ErdRelation
                    && x.GetTaggedValueText(SystemTags.TableReference) == tableReference);
            });

            // set the from and to items if the element is a relation
            if (element is ErdRelation)
            {
                // Relation ends are redirected to the existing project entities so a re-import
                // links to them rather than to the temp copies. Ends with no match keep the temp
                // element, which is added as new.
                this.AdjustRelationEnds((ErdRelation)element);
            }

            // No match means the element is new and is queued for addition.
            if (existingElements.Count == 0)
            {
                element.ChangeTrackingState = ChangeTrackingState.New;
                this.newElements.Add(element);
                commands.Add(new AddModelElementsCommand(this.project, new List<IModelElement> { element }));
            }
            else
            {
                // When several elements match, only the first is compared and updated.
                IModelElement existing = existingElements.First();

                // A minimal comparison decides whether a change command is queued at all.
                // Identical elements add no command.
                ComparisonResult result = new ModelElementComparer(existing, element, ComparisonMethod.Minimal).Compare();

                if (result.OverallResult == ComparisonResultType.Same)
                {
                    element.ChangeTrackingState = ChangeTrackingState.NoChange;
                }
                else
                {
                    element.ChangeTrackingState = ChangeTrackingState.Changed;
                    this.changedElements.Add(element);
                    commands.Add(new ChangeElementCommand(existing, result));
                }
            }
        }

        /// <summary>
        /// Adjusts the items for a relation to use the elements for the tables in the database repository.
        /// </summary>
        /// <param name="relation">The relation to change.</param>
        private void AdjustRelationEnds(ErdRelation relation)
        {
            IModelElement fromItem = this.GetFromDatabaseRepository(relation.FromItem);
            if (fromItem != null)
            {
                relation.FromItem = fromItem;
            }

            IModelElement toItem = this.GetFromDatabaseRepository(relation.ToItem);
            if (toItem != null)
            {
                relation.ToItem = toItem;
            }
        }

        /// <summary>
        /// Gets an element from the database repository that matches a table name and schema.
        /// </summary>
        /// <param name="modelElement">The model element containing the table name and schema.</param>
        /// <returns>An element from the database matching the given table name and schema.</returns>
        private IModelElement GetFromDatabaseRepository(IModelElement modelElement)
        {
            if (modelElement == null)
            {
                return null;
            }
            string tableName = modelElement.GetTaggedValueText(SystemTags.TableName);
            string tableSchema = modelElement.GetTaggedValueText(SystemTags.TableSchema);            
            return this.FindInDatabaseRepository(tableName, tableSchema).FirstOrDefault();
        }

        /// <summary>
        /// Deletes elements from the project that are represented the the missing tables list.
        /// </summary>
        /// <param name="commands">The list of commands to add the deletions to.</param>
        /// <param name="tables">The definition of all the missing tables.</param>
        private void DeleteElements(List<Command> commands, List<DatabaseTable> tables)
        {
            foreach (DatabaseTable table in tables)
            {
                string tableName = table.Name;
                string tableSchema = table.Schema;

                List<IModelElement> existingElements = this.FindInDatabaseRepository(tableName, tableSchema);

                // A delete command is queued even when nothing matched, so the list passed in may
                // be empty.
                commands.Add(new DeleteFromProjectCommand(existingElements, this.project, false));
            }
        }

        /// <summary>
        /// Finds all elements with a given table name and schema in the database repository.
        /// </summary>
        /// <param name="tableName">The table name to find.</param>
        /// <param name="tableSchema">The table schema to find.</param>
        /// <returns>A list of elements from the database repository with the given name and schema.</returns>
        private List<IModelElement> FindInDatabaseRepository(string tableName, string tableSchema)
        {
            // Lookup is only by exact schema key, with no fallback to the empty or first
            // repository as in Import. An unmapped schema therefore finds nothing.
            if (this.databaseTargetRepositories.ContainsKey(tableSchema))
            {
                return this.databaseTargetRepositories[tableSchema].FindModelElementsInRepository(delegate(IModelElement x)
                {
                    return x is ErdEntity
                        && x.GetTaggedValueText(SystemTags.TableName) == tableName
                        && x.GetTaggedValueText(SystemTags.TableSchema) == tableSchema;
                }); 
            }
            return new List<IModelElement>();
        }

        /// <summary>
        /// Gets the root database repository.  If it isn't found, it will be created.  Individual repositories
        /// will be created for each schema.
        /// </summary>
        /// <param name="commands">The command list to add any new items to.</param>
        /// <param name="schemas">The schemas found in the elements from the database to process.</param>
        /// <returns>A dictionary of repositories keyed by their schema.</returns>
        private Dictionary<string, IElementRepository> GetOrCreateDatabaseRepository(List<Command> commands, List<string> schemas)
        {
            Dictionary<string, IElementRepository> repositories = new Dictionary<string, IElementRepository>();
            IEnumerable<IElementRepository> existingFolders = null;

            // get the existing folder for the database connection
            if (this.targetRepository == null)
            {
                // if there's no target repository, try to find an existing folder for the connection
                existingFolders = this.project.FindRepositories(delegate(IElementRepository x)
                {
                    return x.ContainsTaggedValue(SystemTags.DbRepositoryConnectionString, this.database.ConnectionString);
                });
            }
            else if (this.targetRepository is Folder)
            {
                // if the target repository is a folder, find all child folders that are "related"
                existingFolders = ((Folder)this.targetRepository).FindRepository(delegate(IElementRepository x)
                {
                    // any folder NOT a {SystemFolder = Databases} should have a schema
                    return x.ContainsTag(SystemTags.TableSchema);
                });
            }
            if (existingFolders != null)
            {
                foreach (var existingFolder in existingFolders)
                {
                    // A schema-tagged folder maps directly. An untagged one, such as the
                    // connection folder, is searched one level down for schema folders.
                    if (existingFolder.ContainsTag(SystemTags.TableSchema))
                    {
                        string repoSchema = existingFolder.GetTaggedValue(SystemTags.TableSchema);
                        // The first folder found for a schema wins, and later duplicates are
                        // ignored.
                        if (!repositories.ContainsKey(repoSchema))
                        {
                            repositories.Add(repoSchema, existingFolder);
                        }
                    }
                    else if (existingFolder is Folder)
                    {
                        foreach (var existingItem in ((Folder)existingFolder).FindRepository(delegate(IElementRepository x)
                        {
                            // any folder NOT a {SystemFolder = Databases} should have a schema
                            return x.ContainsTag(SystemTags.TableSchema);
                        }))
                        {
                            string repoSchema = existingItem.GetTaggedValue(SystemTags.TableSchema);
                            if (!repositories.ContainsKey(repoSchema))
                            {
                                repositories.Add(repoSchema, existingItem);
                            }
                        }
                    }
                }
            }
            
            // if we don't have a folder identified how to put the database
            Folder databaseFolder = null;
            // The shared Databases folder is only located or created when no target repository was
            // given. It is then the parent of a new connection folder.
            if (this.targetRepository == null)
            {
                databaseFolder = this.project.FindFolder(delegate(Folder x)
                {
                    return x.GetTaggedValue(SystemTags.SystemFolder) == "Databases";
                });

                if (databaseFolder == null)
                {
                    // if there isn't already a folder for the Databases, create one
                    databaseFolder = new Folder(this.project);
                    databaseFolder.Name = "Databases";
                    databaseFolder.AddTaggedValue(new TaggedValue(SystemTags.SystemFolder, "Databases"));
                    commands.Add(new AddFolderCommand(this.project, databaseFolder));
                }
            }

            // find the folder for the connection string
            Folder connectionFolder = null;
            if (this.targetRepository == null)
            {
                connectionFolder = this.project.FindFolder(delegate(Folder x)
                {
                    return x.GetTaggedValue(SystemTags.DbRepositoryConnectionString) == this.database.ConnectionString;
                });

                if (connectionFolder == null)
                {
                    // if none was found, create one
                    connectionFolder = new Folder(this.project);
                    connectionFolder.Name = this.database.Name;
                    connectionFolder.AddTaggedValue(new TaggedValue(SystemTags.DbRepositoryConnectionString, this.database.ConnectionString));
                    // The connection folder also carries the SystemFolder tag, so it matches the
                    // same lookup as the Databases folder.
                    connectionFolder.AddTaggedValue(new TaggedValue(SystemTags.SystemFolder, "Databases"));
                    commands.Add(new AddNestedFolderCommand(databaseFolder, connectionFolder));
                }
            }
            else if (this.targetRepository is Folder)
            {
                connectionFolder = this.targetRepository as Folder;
            }

            // When the target is a repository that is not a Folder, connectionFolder stays null
            // and no schema folders are created. Schemas then fall back in Import.
            if (connectionFolder != null)
            {
                foreach (string schema in schemas)
                {
                    if (!repositories.ContainsKey(schema))
                    {
                        // create the folder per schema
                        Folder schemaFolder = new Folder(this.project);
                        // Registering the folder before its command runs lets the per-schema
                        // lookups in Import use it within the same pass.
                        repositories.Add(schema, schemaFolder);
                        schemaFolder.Name = schema;
                        schemaFolder.Namespace = schema;
                        schemaFolder.AddTaggedValue(new TaggedValue(SystemTags.TableSchema, schema));
                        commands.Add(new AddNestedFolderCommand(connectionFolder, schemaFolder));
                    }
                }
            }

            return repositories;
        }

        /// <summary>
        /// Generates diagrams for the imported data.
        /// </summary>
        /// <param name="commands">The commands to add the diagram adds to.</param>
        /// <param name="elements">The elements to generate the diagrams with.</param>
        /// <returns>The diagrams created by the import.</returns>
        private IEnumerable<Diagram> GenerateDiagrams(List<Command> commands, List<IModelElement> elements)
        {
            List<Diagram> diagrams = new List<Diagram>();

            // Each addition mode acts only through queued commands. Only CreateNewDiagram adds to
            // the returned list.
            if (this.ElementAdditionMode == ElementAdditionMode.CreateNewDiagram)
            {
                if (this.oneDiagramForEachSchema)
                {
                    diagrams.AddRange(this.GenerateDiagramsForSchemas(commands, elements));
                }
                else if (elements.Count > 0)
                {
                    diagrams.Add(this.GenerateDiagram(commands, elements));
                }
            }
            // if the diagram mode is existing diagram custom AND target diagram not null
            // elements are added to that one
            else if (this.ElementAdditionMode == ElementAdditionMode.ExistingDiagramCustom
                    && this.targetDiagram != null)
            {
                this.AddElementsToDiagram(commands, elements, this.targetDiagram);
            }       
            // if the diagram mode is existing diagram auto
            // the existing diagrams are checked for tables of the imported database
            // if one fits, elements are added to that
            else if(this.ElementAdditionMode == ElementAdditionMode.ExistingDiagramAuto)
            {
                // The diagrams touched here are not returned to the caller.
                this.AddToExistingDiagrams(commands, elements);
            }

            return diagrams;
        }

        private IEnumerable<Diagram> AddToExistingDiagrams(List<Command> commands, List<IModelElement> elements)
        {
            List<Diagram> diagrams = new List<Diagram>();

            if (elements.Count > 0)
            {
                var elementGroups = this.GetElementsBySchema(elements);

                foreach (var group in elementGroups)
                {
                    List<IModelElement> elementsForSchema = group.ToList();
                    if (elementsForSchema.Count > 0)
                    {
                        string key = group.Key;

                        // find most fitting diagram and add elements to it
                        Diagram targetDiagram = this.GetDiagramForElements(key, elementsForSchema);

                        // A schema with no fitting diagram gets its new elements added to the
                        // project without being placed on any diagram.
                        if (targetDiagram != null)
                        {
                            this.AddElementsToDiagram(commands, elementsForSchema, targetDiagram);
                            diagrams.Add(targetDiagram);
                        }
                    }
                }
            }

            return diagrams;
        }

        /// <summary>
        /// Returns a (or the) diagram for a (or the) schema.
        /// </summary>
        /// <param name="schema">The schema for which the diagram will be searched.</param>
        /// <param name="elements">The elements to add to the diagram.</param>
        /// <returns>The diagram, to which the elements will be added.</returns>
        private Diagram GetDiagramForElements(string schema, List<IModelElement> elements)
        {
            Diagram foundDiagram = null;
            float highestConnection = 0;

            // ITERATE the diagrams TO FIND the diagram 
            // with the highest share of elements of this schema
            // and the most entities which relate with the new entities
            foreach (var diagram in this.project.Diagrams)
            {
                var diagramElements = diagram.AllElements.Select(x => x.ModelElement).Distinct();

                // Diagrams with no elements are skipped so the share is never computed as a
                // division by zero.
                if (diagramElements.Count() > 0)
                {
                    // Share of this diagram's distinct model elements tagged with the schema. For
                    // example, 3 of 12 elements gives 0.25, which does not pass the 0.25 check, so
                    // only the share counts.
                    float amount = (float)diagramElements.Where(x => x.ContainsTaggedValue(SystemTags.TableSchema, schema, true)).Count() / (float)diagramElements.Count();
                    float connection = amount;

                    if (amount > 0.25)
                    {
                        int amountRelatedEntities = diagramElements.Where(x => x.Relations.Any(y => elements.Contains(y.FromItem) || elements.Contains(y.ToItem))).Count();
                        // Relation affinity is weighted by the share, not added flat. With a share
                        // of 0.5 and 4 related entities, the connection is 0.5 + 0.5 * 4 = 2.5.
                        connection += amount * amountRelatedEntities;
                    }

                    // Strictly greater, so on a tie the first diagram in project order is kept. A
                    // diagram whose connection is 0 is never chosen, and this method then returns
                    // null.
                    if (connection > highestConnection)
                    {
                        foundDiagram = diagram;
                        highestConnection = connection;
                    }
                }
            }

            return foundDiagram;
        }

        /// <summary>
        /// Generates a diagram for each schema represented in the elements being imported.
        /// </summary>
        /// <param name="commands">The commands to add the diagram adds to.</param>
        /// <param name="elements">The elements to create diagrams from.</param>
        /// <returns>The diagrams created for the schemas.</returns>
        private IEnumerable<Diagram> GenerateDiagramsForSchemas(List<Command> commands, List<IModelElement> elements)
        {
            List<Diagram> diagrams = new List<Diagram>();
            if (elements.Count > 0)
            {
                var elementGroups = this.GetElementsBySchema(elements);

                foreach (var group in elementGroups)
                {
                    List<IModelElement> elementsForSchema = group.ToList();
                    if (elementsForSchema.Count > 0)
                    {
                        string key = group.Key;
                        Diagram diagramForSchema = this.GenerateDiagram(commands, elementsForSchema);
                        // The diagram namespace is set on the object before the queued add command
                        // executes.
                        diagramForSchema.Namespace = key;
                        diagrams.Add(diagramForSchema);
                    }
                }
            }
            return diagrams;
        }

        /// <summary>
        /// Splits elements by their schema.
        /// </summary>
        /// <param name="elements">The elements to split.</param>
        /// <returns>The elements grouped by their schema.</returns>
        private IEnumerable<IGrouping<string, IModelElement>> GetElementsBySchema(List<IModelElement> elements)
        {
            return elements.GroupBy(x => x.GetTaggedValueText(SystemTags.TableSchema));
        }

        /// <summary>
        /// Generates a diagram for a list of elements.
        /// </summary>
        /// <param name="commands">The commands being executed during the import.</param>
        /// <param name="elements">The elements to create a diagram around.</param>
        /// <returns>The diagram created for the elements.</returns>
        private Diagram GenerateDiagram(List<Command> commands, List<IModelElement> elements)
        {
            // A null diagram folder is passed through unchanged to both the diagram and its add
            // command.
            Diagram newDiagram = new EntityRelationshipDiagram(targetFolderForDiagram);
            newDiagram.AddTaggedValue(new TaggedValue(SystemTags.ConnectionString, this.database.ConnectionString));
            commands.Add(new AddDiagramCommand(this.targetFolderForDiagram, newDiagram));

            AddElementsToDiagram(commands, elements, newDiagram);

            return newDiagram;
        }

        /// <summary>
        /// Adds elements to a selected diagram
        /// </summary>
        /// <param name="commands">The commands being executed during the import.</param>
        /// <param name="elements">The elements which will be added to the diagram.</param>
        /// <param name="targetDiagram">The diagram to which the elements will b added.</param>
        private void AddElementsToDiagram(List<Command> commands, List<IModelElement> elements, Diagram targetDiagram)
        {
            List<IModelElement> addedElements = new List<IModelElement>();
            // OrderBy is stable and false sorts before true, so non-relations come first. By the
            // time a relation is checked, its end entities are already queued for this diagram.
            foreach (IModelElement element in elements.OrderBy(x => x is IAbstractRelation))
            {
                if (element is IAbstractRelation)
                {
                    IAbstractRelation relation = (IAbstractRelation)element;
                    // A relation is added only when both ends are either in this batch or already
                    // on the diagram. Otherwise it would be drawn with a dangling end.
                    if ((!elements.Contains(relation.FromItem) && !targetDiagram.Contains(relation.FromItem))
                        || (!elements.Contains(relation.ToItem) && !targetDiagram.Contains(relation.ToItem)))
                    {
                        continue;
                    }
                }
                commands.Add(new AddConcreteElementToDiagramCommand(targetDiagram, element));
                addedElements.Add(element);
            }
            // Layout covers only the elements actually queued here, so skipped relations and
            // existing diagram items are not repositioned.
            commands.Add(new FutureLayoutCommand(targetDiagram, addedElements, new EnhancedSmartLayoutMaker()));
        }
       
        /// <summary>
        /// Adds an MS SQL Server DataTypeSet to the project, if it is "missing".
        /// </summary>
        /// <param name="project">The project to receive the DataTypeSet.</param>
        private void AddDataTypeSet(Project project)
        {
            // The type set is added directly, outside the undoable command, and only when a set
            // for that language is not already in use.
            if (!project.TypeManager.UsedTypeSets.Any(x => x.Language == "MsSql"))
            {
                TypeSet msSqlTypeSet = TypeSet.LoadForLanguage("MsSql");
                // A type set that fails to load is skipped without an error.
                if (msSqlTypeSet != null)
                {
                    project.TypeManager.UsedTypeSets.Add(msSqlTypeSet);
                }
            }
        }

        /// <summary>
        /// Passes progress from the creator object to the ShowProgressAction which indicates progress to the user.
        /// </summary>
        /// <param name="sender">The objecting raising the event.</param>
        /// <param name="e">Provides the PROGRESS amount for the action.</param>
        private void creator_Progress(object sender, ProgressEventArgs e)
        {
            // This calls the field directly, so the progress action must be set before Import
            // runs. Import itself also calls it at 0 and at the end.
            this.showProgressAction(e.Progress);
        }
    }
}
