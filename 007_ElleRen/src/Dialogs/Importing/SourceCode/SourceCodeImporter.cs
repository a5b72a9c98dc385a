/*
 * Imports source files into the project as model elements, folders, packages and diagrams. Files
 * are parsed in parallel and turned into elements inside a temporary project, grouped by
 * namespace, and the namespaces are rebuilt into a tree by splitting on the separator. Walking
 * that tree, each imported element is matched against earlier imports by its hidden name tag and
 * namespace tag, which decides whether it is new, changed or missing. Project changes are queued
 * as commands and run together as one combined command at the end. The parameterless Import relies
 * on the snapshot of earlier imports taken by Import(files).
 */
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ChangeTracking;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.Comparison;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.SourceCodeAnalysis;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;
using ElleRen.Core.Layouts;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.IO;
using System.Threading;
using ElleRen.Core.SourceCodeParsing;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Importing.SourceCode
{
    public class SourceCodeImporter
    {
        /// <summary>
        /// Hidden tag marking everything an import creates. Its text holds the source name, or the
        /// namespace for folders, and later imports match against that text rather than the
        /// element's current Name.
        /// </summary>
        private const string ReverseEngineeredTag = "ReverseEngineered";
        /// <summary>
        /// Tag holding an element's full namespace. Lookups compare it together with the name tag,
        /// so equal names in different namespaces stay apart.
        /// </summary>
        private const string NamespaceTag = "namespace";
        private Project project;
        private string namespaceSeparator = ".";
        /// <summary>
        /// Passed to every CreateNewTypeCommands call, so it accumulates types across all
        /// namespaces and across runs of this importer.
        /// </summary>
        private HashSet<UmlType> createdTypes = new HashSet<UmlType>();
        private List<string> files = new List<string>();
        private Dictionary<IModelElement, Diagram> elementDiagrams = new Dictionary<IModelElement, Diagram>();
        private List<Diagram> createdDiagrams = new List<Diagram>();
        /// <summary>
        /// Snapshot of earlier-imported elements, taken in Import(files). Every
        /// GetSourceCodeElementInProject lookup searches only this list, so elements created during
        /// the current run never count as existing.
        /// </summary>
        private List<IModelElement> allElementsInProject;
        /// <summary>
        /// Concurrent bag because ProcessElementUpdate adds to it from parallel workers.
        /// </summary>
        private ConcurrentBag<IModelElement> changedElements = new ConcurrentBag<IModelElement>();
        private Dictionary<string, UmlPackage> packages = new Dictionary<string, UmlPackage>();
        private Action<float> showProgressAction;
        private SourceCodeLanguage language;

        public string NamespaceSeparator { get => namespaceSeparator; set => namespaceSeparator = value; }
        public bool CreateUmlModels { get; set; } = true;
        public bool CreateErdModels { get; set; } = false;
        public IEnumerable<UmlType> CreatedTypes => createdTypes;
        public List<string> Files => files;
        public Project Project => project;

        public ReadOnlyCollection<Diagram> CreatedDiagrams => createdDiagrams.AsReadOnly();

        public bool AddNewElementsToDiagram { get; set; }

        public bool AlwaysNewDiagram { get; set; }

        public Diagram TargetDiagram { get; set; }

        public bool UpdateExistingElements { get; set; }

        public bool DeleteMissingElements { get; set; }

        public bool CreateHierarchyByNamespaces { get; set; }

        public Folder TargetFolder { get; set; }

        public Folder TargetRepository { get; set; }

        public bool IncludeClasses { get; set; }

        public bool IncludePackages { get; set; }

        public Dictionary<string, UmlPackage> Packages => packages;

        public Action<float> ShowProgressAction { get => showProgressAction; set => showProgressAction = value; }

        public SourceCodeLanguage Language => language;

        /// <summary>
        /// Sets the defaults that the public constructor inherits by chaining to this one.
        /// </summary>
        private SourceCodeImporter()
        {
            AddNewElementsToDiagram = true;
            UpdateExistingElements = true;
            CreateHierarchyByNamespaces = true;
        }

        public SourceCodeImporter(SourceCodeLanguage language, Project project) : this()
        {
            this.language = language;
            this.project = project;
        }

        public void Import(IList<string> files)
        {
            // With a target repository only its Elements are candidates; otherwise every model
            // element of the project is. Only those carrying the reverse-engineered tag are kept.
            var allElements = TargetRepository != null ? TargetRepository.Elements.ToList() : Project.GetAllModelElementsInProject();
            allElementsInProject = allElements.Where(x => x.HasTaggedValue(ReverseEngineeredTag)).ToList();
            this.files = new List<string>(files);
            Import();
        }

        public void Import()
        {
            // Keys are namespaces and values are the generated elements, which still belong to the
            // temporary project at this point.
            var diagramItems = GetDiagramItems(files);

            var namespaces = diagramItems.Select(x => x.Key).ToArray();
            // For example, keys "A.B", "A.C" and "D" give a root with children "A" (holding "A.B"
            // and "A.C") and "D". "A" is created as an intermediate node even though it is not a
            // key.
            var namespaceHierarchy = RestoreNamespaceHierarchy(namespaces, namespaceSeparator);

            var commands = new List<Command>();
            // Shared by the package pass and both notation passes. Because of the ContainsKey
            // checks, the ERD pass skips any element the UML pass already placed.
            var processedElements = new ConcurrentDictionary<IModelElement, IConcreteDiagramElement>();

            createdDiagrams = new List<Diagram>();

            if (CreateUmlModels)
            {
                if (IncludePackages)
                {
                   ProcessPackages(TargetFolder, namespaceHierarchy, processedElements, commands);
                }

                if (IncludeClasses)
                {
                    foreach (var child in namespaceHierarchy.NestedItems)
                    {
                        // Without a repository, the target folder also serves as the parent for
                        // element storage.
                        createdDiagrams.AddRange(ProcessNamespaceClasses(DiagramNotation.Uml, TargetFolder, TargetRepository ?? TargetFolder, child, diagramItems, processedElements, commands));
                    }
                }
            }

            if (CreateErdModels)
            {
                foreach (var child in namespaceHierarchy.NestedItems)
                {
                    createdDiagrams.AddRange(ProcessNamespaceClasses(DiagramNotation.Erd, TargetFolder, TargetRepository ?? TargetFolder, child, diagramItems, processedElements, commands));
                }
            }

            if (DeleteMissingElements)
            {
                // Runs after all creation steps, so the delete command is the last one in the
                // combined command.
                DeleteElements(commands, diagramItems);
            }

            // All queued folder, move, change, diagram and layout commands execute together
            // through the project.
            var combiCommand = new CombinedCommand("SourceCodeParsing", commands);
            project.Execute(combiCommand);
        }

        private void DeleteElements(List<Command> commands, ConcurrentDictionary<string, List<IModelElement>> importedElements)
        {
            var deletedElements = new ConcurrentBag<IModelElement>();

            // Workers add concurrently, so a ConcurrentBag collects the results.
            allElementsInProject.AsParallel().ForAll(element =>
            {
                if (!IsElementInSourceCode(element, importedElements))
                {
                    deletedElements.Add(element);
                }
            });

            // Added even when nothing is deleted.
            commands.Add(new DeleteFromProjectCommand(deletedElements, project, false));
        }

        private bool IsElementInSourceCode(IModelElement element, ConcurrentDictionary<string, List<IModelElement>> importedElements)
        {
            // Matches by Name alone across every namespace's list. For example, an earlier "Order"
            // in namespace X is kept if any imported element anywhere is named "Order".
            return importedElements.Any(x => x.Value.Any(y => y.Name == element.Name));
        }

        private void ProcessPackages(Folder targetFolder, Hierarchy<string> namespaceHierarchy, ConcurrentDictionary<IModelElement, IConcreteDiagramElement> processedElements, List<Command> commands)
        {
            // A null parent means top-level namespaces get packages without a containment
            // relation.
            var newPackages = CreateUmlPackages(namespaceHierarchy, null);

            if (newPackages.Count > 0)
            {
                // Only packages not found in earlier imports, plus their containments, are moved;
                // reused packages stay where they are.
                var command = new MoveElementsToRepositoryCommand(TargetRepository ?? targetFolder, newPackages);
                commands.Add(command);
            }

            if (AddNewElementsToDiagram && newPackages.Count > 0)
            {
                // Reuses a "Packages" diagram with the hidden tag in the target folder; otherwise
                // a new one is created and queued.
                Diagram packageDiagram = targetFolder?.Diagrams.FirstOrDefault(x => x.Name == "Packages" && x.ContainsTag(ReverseEngineeredTag));

                if (packageDiagram == null)
                {
                    packageDiagram = new UmlPackageDiagram(targetFolder)
                    {
                        Name = "Packages",
                        Namespace = "",
                    };

                    packageDiagram.AddTaggedValue(new TaggedValue(ReverseEngineeredTag, "") { IsHidden = true });

                    commands.Add(new AddNewDiagramCommand(targetFolder, packageDiagram, false));
                }

                var createdDiagramElements = new ConcurrentBag<IConcreteDiagramElement>();

                // Two passes: package items are registered in processedElements before any
                // containment item is created from them.
                newPackages.AsParallel().Where(x => !(x is IAbstractRelation)).ForAll(element =>
                {
                    ProcessConcreteElementCreation(packageDiagram, element, processedElements, elementDiagrams, createdDiagramElements);
                });

                newPackages.AsParallel().Where(x => (x is IAbstractRelation)).ForAll(element =>
                {
                    ProcessConcreteElementCreation(packageDiagram, element, processedElements, elementDiagrams, createdDiagramElements);
                });

                if (!createdDiagramElements.IsEmpty)
                {
                    commands.Add(new AddDiagramElementsCommand(packageDiagram, createdDiagramElements.ToList(), false, null, true));
                    // Layout is queued after the add, so it runs on items already placed on the
                    // diagram.
                    commands.Add(new Core.Commands.Layout.LayoutCommand(createdDiagramElements.ToList(), new ElleRen.Core.Layouts.EnhancedSmartLayoutMaker(), null));
                }
            }
        }

        private void ProcessConcreteElementCreation(Diagram packageDiagram, IModelElement element, ConcurrentDictionary<IModelElement, IConcreteDiagramElement> processedElements, Dictionary<IModelElement, Diagram> elementDiagrams, ConcurrentBag<IConcreteDiagramElement> createdDiagramElements)
        {
            var concreteItem = ElementCreator.CreateConcreteItem(packageDiagram, element, processedElements);

            // Containment connectors get a locked end point at a fixed perimeter position.
            // SuspendLayout and ResumeLayout(false) wrap the three settings.
            if (concreteItem is ConcreteUmlContainment c)
            {
                c.SuspendLayout();
                c.LockedEndPoint = true;
                c.EndPerimeterPosition = 0.625;
                c.ResumeLayout(false);
            }
            createdDiagramElements.Add(concreteItem);
            
            if (elementDiagrams.ContainsKey(concreteItem.ModelElement)) elementDiagrams.Add(concreteItem.ModelElement, packageDiagram);
            // TryAdd keeps the first item if two workers register the same element.
            processedElements.TryAdd(element, concreteItem);
        }

        /// <summary>
        /// Depth-first: each new package is followed by its containment to the parent and then its
        /// descendants. Reused packages are not returned, but they still act as parents for their
        /// children's containments.
        /// </summary>
        private List<IModelElement> CreateUmlPackages(Hierarchy<string> namespaceHierarchy, UmlPackage parent)
        {
            var result = new List<IModelElement>();

            foreach (var child in namespaceHierarchy.NestedItems)
            {
                string nmspace = child.Value;
                // The last segment of the namespace, e.g. "A.B" gives "B".
                string name = GetNamespaceName(nmspace, namespaceSeparator);

                UmlPackage package;

                // Earlier packages are only looked up when updating is enabled; otherwise every
                // namespace gets a new package.
                if (UpdateExistingElements && GetSourceCodeElementInProject(nmspace, name) is UmlPackage existingPackage)
                {
                    package = existingPackage;
                }
                else
                {
                    package = new UmlPackage(project, name);
                    package.AddTaggedValue(new TaggedValue(NamespaceTag, nmspace));
                    package.AddTaggedValue(new TaggedValue(ReverseEngineeredTag, name) { IsHidden = true });
                    result.Add(package);
                }

                // The containment points from the child package to its parent.
                if (parent != null && package != null)
                {
                    var relation = new UmlContainment(project, "");
                    relation.FromItem = package;
                    relation.ToItem = parent;
                    result.Add(relation);
                }

                result.AddRange(CreateUmlPackages(child, package));
            }
            return result;
        }

        private ConcurrentDictionary<string, List<IModelElement>> GetDiagramItems(IList<string> files)
        {
            // Progress runs from 0 to 1: parsing covers the first half and UML generation the
            // second.
            showProgressAction?.Invoke(0);

            var skipped = new List<string>();
            var parsedFiles = ParseFiles(files, skipped);

            // Generated elements live in this temporary project until
            // MoveElementsToRepositoryCommand moves them. The style set is copied from the real
            // project.
            var temporaryProject = new Project("Temp", null)
            {
                IsTemporary = true
            };

            if (project != null) temporaryProject.StyleSet = project.StyleSet;

            var result = new ConcurrentDictionary<string, List<IModelElement>>();

            if (CreateUmlModels)
            {
                // UML takes precedence: the ERD generator runs only when UML models are off. With
                // both enabled, the ERD pass in Import therefore works on UML-generated elements.
                var objectStructureGenerator = new UmlObjectStructureGenerator(language.Definition?.Name, temporaryProject, TargetFolder ?? TargetRepository, parsedFiles);
                // Maps the generator's 0..1 progress onto 0.5..1.
                objectStructureGenerator.ShowProgressAction = x => { showProgressAction?.Invoke(0.5f + x * 0.5f); };
                objectStructureGenerator.Generate();
                AddElements(result, objectStructureGenerator.GetNamespacesWithElements());
            }
            else if (CreateErdModels)
            {
                var objectStructureGenerator = new ErdObjectStructureGenerator(language.Definition?.Name, temporaryProject, TargetFolder ?? TargetRepository, parsedFiles);
                // No progress hook here, so reported progress jumps from 0 to 1.
                objectStructureGenerator.Generate();
                AddElements(result, objectStructureGenerator.GetNamespacesWithElements());
            }

            showProgressAction?.Invoke(1.0f);
            return result;
        }

        private List<ParsedFile> ParseFiles(IList<string> files, IList<string> skipped)
        {
            ConcurrentBag<ParsedFile> parsedFiles = new ConcurrentBag<ParsedFile>();
            ConcurrentBag<string> skippedResult = new ConcurrentBag<string>();

            // Incremented with Interlocked because ForAll runs on several threads. With 4 files,
            // finishing the second reports 2/4*0.5 = 0.25. An empty list runs no iteration, so
            // there is no division by zero.
            int processedFiles = 0;

            files.AsParallel().ForAll(file =>
            {
                // A null result means the file failed to read or parse and is recorded as skipped.
                var parsedFile = ParseFile(file);
                if (parsedFile == null) skippedResult.Add(file);
                else parsedFiles.Add(parsedFile);

                int processedCount = Interlocked.Increment(ref processedFiles);
                showProgressAction?.Invoke(processedCount / (float) files.Count * 0.5f);
            });

            // The order is arbitrary because it comes from a bag.
            foreach (var item in skippedResult) skipped.Add(item);

            // ParsedFile order depends on thread completion, not on input order.
            var parsedFilesResult = parsedFiles.ToList();
            return parsedFilesResult;
        }

        private ParsedFile ParseFile(string file)
        {
            // Any exception, from reading or parsing, yields null so one bad file does not stop
            // the import.
            try
            {
                // A new parser per call, so parallel workers never share one.
                Parser parser = new Parser(language.Definition);
                var text = File.ReadAllText(file);
                var parsedParts = parser.Parse(text);
                return new ParsedFile(file, parsedParts);
            }
            catch
            {
                return null;
            }
        }

        private void AddElements(ConcurrentDictionary<string, List<IModelElement>> result, Dictionary<string, List<IModelElement>> newElements)
        {
            foreach (var importedElement in newElements)
            {
                // Lists for a namespace seen again are appended to rather than replaced.
                if (!result.ContainsKey(importedElement.Key)) result.TryAdd(importedElement.Key, new List<IModelElement>());
                result[importedElement.Key].AddRange(importedElement.Value);
            }
        }

        private List<Diagram> ProcessNamespaceClasses(DiagramNotation notation, Folder parentFolder, Folder parentRepository, Hierarchy<string> hierarchy, ConcurrentDictionary<string, List<IModelElement>> allElements, ConcurrentDictionary<IModelElement, IConcreteDiagramElement> processedElements, List<Command> commands)
        {
            // The element map is required; a null map is rejected before any folder is created.
            if (allElements == null) throw new NullReferenceException("Elements are not defined.");

            var result = new List<Diagram>();

            // A null node is treated as the empty namespace.
            string nmspace = hierarchy?.Value ?? "";

            Folder targetFolder = null;
            // When items are not added to diagrams, targetFolder stays null and GetRepository
            // falls back to the parent repository.
            if (AddNewElementsToDiagram) targetFolder = GetDiagramFolder(parentFolder, nmspace, commands);

            // This level's folder commands are queued before the recursion below, so parents exist
            // before children are nested. Children are processed first, so their element commands
            // precede this namespace's in the list.
            var targetRepository = GetRepository(parentRepository, targetFolder, nmspace, commands);

            if (hierarchy != null)
            {
                foreach (var child in hierarchy.NestedItems)
                {
                    result.AddRange(ProcessNamespaceClasses(notation, targetFolder, targetRepository, child, allElements, processedElements, commands));
                }
            }

            // Intermediate namespaces without elements, such as "A" for "A.B", get folders but no
            // diagram.
            if (allElements.ContainsKey(nmspace))
            {
                var createdDiagramElements = new ConcurrentBag<IConcreteDiagramElement>();

                var elements = allElements[nmspace];

                if (elements.Count > 0)
                {
                    // Split into elements with no earlier counterpart and a map from imported
                    // element to its project counterpart.
                    var newElements = GetNewElements(elements);
                    var existingElements = GetExistingElements(elements);

                    // Queued even when there are no new elements.
                    var command = new MoveElementsToRepositoryCommand(targetRepository, newElements);
                    commands.Add(command);

                    if (UpdateExistingElements)
                    {
                        ProcessElementUpdate(commands, existingElements);
                        // New relations whose ends match earlier imports are rewired to the
                        // project's copies of those ends.
                        BindRelationshipToExistingElements(newElements.OfType<IAbstractRelation>().ToList(), existingElements);
                    }

                    if (AddNewElementsToDiagram)
                    {
                        // Order of choice: AlwaysNewDiagram forces a new diagram; otherwise the
                        // explicit TargetDiagram; otherwise the first tagged diagram with the same
                        // namespace.
                        Diagram targetDiagram = AlwaysNewDiagram ? null : TargetDiagram ?? project.FindDiagrams(x => x.ContainsTag(ReverseEngineeredTag) && x.Namespace == nmspace).FirstOrDefault();

                        if (targetDiagram == null)
                        {
                            if (notation == DiagramNotation.Erd) targetDiagram = new EntityRelationshipDiagram(targetFolder); else targetDiagram = new UmlClassDiagram(targetFolder);
                            commands.Add(new AddNewDiagramCommand(targetFolder, targetDiagram, false));

                            // For "A.B" with hierarchy on, the folder and diagram are named "B";
                            // without it, the diagram is named "A.B".
                            if (CreateHierarchyByNamespaces) targetDiagram.Name = targetFolder.Name;
                            else targetDiagram.Name = nmspace;

                            targetDiagram.Namespace = nmspace;
                            targetDiagram.AddTaggedValue(new TaggedValue(ReverseEngineeredTag, targetDiagram.Name) { IsHidden = true });
                        }

                        // Uids of entities placed here; it decides below which relations may be
                        // drawn.
                        var createdEntities = new ConcurrentBag<string>();

                        // Non-relations run first, so createdEntities is filled before any
                        // relation is checked.
                        newElements.Where(x => !(x is IAbstractRelation)).AsParallel().ForAll(element =>
                        {
                            if (!processedElements.ContainsKey(element))
                            {
                                // Properties never get their own diagram item.
                                if (CanBeIncludedToClassDiagram(element))
                                {
                                    var elementItem = ElementCreator.CreateConcreteItem(targetDiagram, element, processedElements);
                                    if (elementItem != null)
                                    {
                                        createdDiagramElements.Add(elementItem);
                                        if (elementDiagrams.ContainsKey(elementItem.ModelElement)) elementDiagrams.Add(elementItem.ModelElement, targetDiagram);
                                        processedElements.TryAdd(element, elementItem);

                                        if (!createdEntities.Contains(element.Uid)) createdEntities.Add(element.Uid);
                                    }
                                }
                            }
                        });

                        newElements.Where(x => x is IAbstractRelation).AsParallel().ForAll(element =>
                        {
                            if (!processedElements.ContainsKey(element))
                            {
                                var concreteRelation = ElementCreator.CreateConcreteItem(targetDiagram, element, processedElements);

                                if (concreteRelation is ConcreteRelation relationship)
                                {
                                    // A relation is drawn only if both ends were placed in this
                                    // pass or matched earlier-imported elements. A relation to an
                                    // element placed in another namespace's diagram during this
                                    // run is therefore left out here.
                                    if ((createdEntities.Contains(relationship.FromItem?.Uid) || existingElements.Any(e => e.Value.Uid == relationship.FromItem?.Uid)) &&
                                        (createdEntities.Contains(relationship.ToItem?.Uid) || existingElements.Any(e => e.Value.Uid == relationship.ToItem?.Uid)))
                                    {
                                        createdDiagramElements.Add(concreteRelation);
                                        if (elementDiagrams.ContainsKey(concreteRelation.ModelElement)) elementDiagrams.Add(concreteRelation.ModelElement, targetDiagram);
                                        processedElements.TryAdd(element, concreteRelation);
                                    }
                                }
                            }
                        });

                        foreach (var createdDiagramElement in createdDiagramElements)
                        {
                            // The shared createdTypes set is passed along with each created item's
                            // model element.
                            var typeCommands = ElementCreator.CreateNewTypeCommands(Project, createdDiagramElement.ModelElement, createdTypes);
                            commands.AddRange(typeCommands);
                        }

                        if (createdDiagramElements.Count > 0)
                        {
                            commands.Add(new AddDiagramElementsCommand(targetDiagram, createdDiagramElements.ToList(), false, null, true));
                            commands.Add(new Core.Commands.Layout.LayoutCommand(createdDiagramElements.ToList(), new ElleRen.Core.Layouts.EnhancedSmartLayoutMaker(), null));
                        }

                        // Returned even when no new items were added to it.
                        result.Add(targetDiagram);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Mutates the relations directly rather than through a command. Ends without a match are
        /// left unchanged.
        /// </summary>
        private void BindRelationshipToExistingElements(List<IAbstractRelation> relations, ConcurrentDictionary<IModelElement, IModelElement> existingElements)
        {
            foreach (IAbstractRelation relation in relations)
            {
                if (relation.FromItem != null)
                {
                    var existingElement = GetSourceCodeElementInProject(relation.FromItem);
                    if (existingElement != null) relation.FromItem = existingElement;
                }

                if (relation.ToItem != null)
                {
                    var existingElement = GetSourceCodeElementInProject(relation.ToItem);
                    if (existingElement != null) relation.ToItem = existingElement;
                }
            }
        }

        private void ProcessElementUpdate(List<Command> commands, ConcurrentDictionary<IModelElement, IModelElement> existingElements)
        {
            // Handed to each comparer as its Equivalents map, keyed by imported element with the
            // project element as value.
            var existingElementsDict = existingElements.ToDictionary(x => (object)x.Key, y => (object)y.Value);

            var changeCommands = new ConcurrentQueue<Command>();

            existingElements.AsParallel().ForAll(existingElement =>
            {
                var importedElement = existingElement.Key;
                var sourceCodeElement = existingElement.Value;

                var comparer = new ModelElementComparer(sourceCodeElement, importedElement);
                comparer.Equivalents = existingElementsDict;
                // These three properties always compare as equal; returning null leaves every
                // other property to the comparer.
                var ignoredProperties = new HashSet<string>() { "CreationDate", "ProjectVisibility", "CustomID" };
                comparer.OverrideCompareFunc = delegate (ComparableUnit left, ComparableUnit right)
                {
                    if (ignoredProperties.Contains(left.Name)) return ComparisonResultType.Equal;
                    else return null;
                };

                var result = comparer.Compare();

                // Equal marks the imported element Unchanged. Otherwise it is marked Changed,
                // recorded, and a ChangeElementCommand is queued for the project element using the
                // comparison result.
                if (result.OverallResult == ComparisonResultType.Equal)
                {
                    importedElement.ChangeTrackingState = Core.ChangeTracking.ChangeTrackingState.Unchanged;
                }
                else
                {
                    importedElement.ChangeTrackingState = Core.ChangeTracking.ChangeTrackingState.Changed;
                    changedElements.Add(importedElement);
                    changeCommands.Enqueue(new ChangeElementCommand(sourceCodeElement, result));
                }
            });

            // Queue order follows parallel completion, not input order.
            commands.AddRange(changeCommands);
        }

        /// <summary>
        /// Keyed by imported element, with the matching earlier-imported project element as value;
        /// elements without a match are absent.
        /// </summary>
        private ConcurrentDictionary<IModelElement, IModelElement> GetExistingElements(List<IModelElement> importedElements)
        {
            var result = new ConcurrentDictionary<IModelElement, IModelElement>();
            var allElements = TargetRepository != null
                ? TargetRepository.Elements.ToList()
                : Project.GetAllModelElementsInProject();

            importedElements.AsParallel().ForAll(importedElement =>
            {
                var sourceCodeElement = GetSourceCodeElementInProject(importedElement);

                if (sourceCodeElement != null)
                {
                    result.TryAdd(importedElement, sourceCodeElement);
                }
            });

            return result;
        }

        private IModelElement GetSourceCodeElementInProject(IModelElement importedElement)
        {
            // A relation matches when the project relation's ends carry name tags equal to the
            // imported ends' names and matching namespace tags, and the TypeName is the same.
            if (importedElement is IAbstractRelation relation)
            {
                IModelElement from = relation.FromItem;
                IModelElement to = relation.ToItem;

                var orig = allElementsInProject.Where(x =>
                {
                    if (x is IAbstractRelation y)
                        if (y.FromItem?.GetTaggedValueText(ReverseEngineeredTag) == from?.Name)
                            if (y.FromItem?.GetTaggedValueText(NamespaceTag) == from?.GetTaggedValueText(NamespaceTag))
                                if (y.ToItem?.GetTaggedValueText(ReverseEngineeredTag) == to?.Name)
                                    if (y.ToItem?.GetTaggedValueText(NamespaceTag) == to?.GetTaggedValueText(NamespaceTag))
                                        return x.TypeName == importedElement.TypeName;
                    return false;
                }).ToList();

                // Among candidates, owners must agree: both are null, or the owners match by name
                // tag, namespace tag and TypeName. The first such candidate wins.
                return orig.Where(x => (x.Owner == null && importedElement.Owner == null) || (x.Owner != null && importedElement.Owner != null && x.Owner.GetTaggedValueText(ReverseEngineeredTag) == importedElement.Owner.Name && x.Owner.GetTaggedValueText(NamespaceTag) == importedElement.Owner.GetTaggedValueText(NamespaceTag) && x.Owner.TypeName == importedElement.Owner.TypeName)).FirstOrDefault();
            }
            else
            {
                // Unnamed non-relations never match, so they are always treated as new.
                if (string.IsNullOrEmpty(importedElement.Name)) return null;

                // Candidates must match the name tag, the namespace tag and the TypeName, and then
                // pass the same owner check as relations.
                var orig = allElementsInProject.Where(x => x.GetTaggedValueText(ReverseEngineeredTag) == importedElement.Name && x.GetTaggedValueText(NamespaceTag) == importedElement.GetTaggedValueText(NamespaceTag) && x.TypeName == importedElement.TypeName).ToList();
                return orig.Where(x => (x.Owner == null && importedElement.Owner == null) || (x.Owner != null && importedElement.Owner != null && x.Owner.GetTaggedValueText(ReverseEngineeredTag) == importedElement.Owner.Name && x.Owner.GetTaggedValueText(NamespaceTag) == importedElement.Owner.GetTaggedValueText(NamespaceTag) && x.Owner.TypeName == importedElement.Owner.TypeName)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Matches by name and namespace tags only, with no TypeName or owner check. The caller
        /// reuses the result only if it is a UmlPackage.
        /// </summary>
        private IModelElement GetSourceCodeElementInProject(string originalNamespace, string originalName)
        {
            var orig = allElementsInProject.Where(x => x.GetTaggedValueText(ReverseEngineeredTag) == originalName && x.GetTaggedValueText(NamespaceTag) == originalNamespace).ToList();
            return orig.FirstOrDefault();
        }

        /// <summary>
        /// Elements without an earlier counterpart, in arbitrary order because they are collected
        /// from a bag.
        /// </summary>
        private List<IModelElement> GetNewElements(List<IModelElement> importedElements)
        {
            var result = new ConcurrentBag<IModelElement>();
            var allElements = TargetRepository != null
                ? TargetRepository.Elements.ToList()
                : Project.GetAllModelElementsInProject();
            var sourceCodeElements = allElements.Where(x => x.HasTaggedValue(ReverseEngineeredTag)).ToList();

            importedElements.AsParallel().ForAll(importedElement =>
            {
                var sourceCodeElement = GetSourceCodeElementInProject(importedElement);

                if (sourceCodeElement == null)
                {
                    result.Add(importedElement);
                }
            });

            return result.ToList();
        }

        private bool CanBeIncludedToClassDiagram(IModelElement element)
        {
            if (element is UmlProperty) return false;
            return true;
        }

        private Folder GetRepository(Folder parentRepository, Folder parentFolder, string nmspace, List<Command> commands)
        {
            // Without a target repository, elements go into the diagram folder, or into the parent
            // repository when there is none. With one, a fresh folder is created for every
            // namespace on every run, with no lookup of existing folders.
            if (TargetRepository == null)
            {
                return parentFolder ?? parentRepository;
            }
            else
            {
                var folder = new Folder(project);

                folder.Name = GetNamespaceName(nmspace, namespaceSeparator);
                folder.Namespace = nmspace;
                folder.AddTaggedValue(new TaggedValue(ReverseEngineeredTag, nmspace)
                {
                    IsHidden = true
                });

                // Folders without a parent are added at project level; others are nested.
                if (parentRepository == null)
                {
                    var command = new Core.Commands.AddFolderCommand(project, folder);
                    commands.Add(command);
                }
                else
                {
                    var command = new Core.Commands.AddNestedFolderCommand(parentRepository, folder);
                    commands.Add(command);
                }

                return folder;
            }
        }

        private Folder GetDiagramFolder(Folder parentFolder, string nmspace, List<Command> commands)
        {
            Folder targetFolder;

            // A nested folder with the same name and namespace is reused. With no parent folder
            // there is nothing to search, so a new top-level folder is always created.
            if (CreateHierarchyByNamespaces)
            {
                string name = GetNamespaceName(nmspace, namespaceSeparator);
                Folder nested = parentFolder?.NestedFolders.FirstOrDefault(x => x.Name == name && x.Namespace == nmspace);

                if (nested != null) return nested;

                targetFolder = new Folder(project);
                targetFolder.Name = name;
                targetFolder.Namespace = nmspace;
                targetFolder.AddTaggedValue(new TaggedValue(ReverseEngineeredTag, nmspace)
                {
                    IsHidden = true
                });

                if (parentFolder == null)
                {
                    var command = new Core.Commands.AddFolderCommand(project, targetFolder);
                    commands.Add(command);
                }
                else
                {
                    var command = new Core.Commands.AddNestedFolderCommand(parentFolder, targetFolder);
                    commands.Add(command);
                }

            }
            else
            {
                // Without hierarchy, every namespace shares the parent folder.
                targetFolder = parentFolder;
            }

            return targetFolder;
        }

        /// <summary>
        /// Builds a tree whose node values are full namespaces, rooted at an unnamed node.
        /// </summary>
        public static Hierarchy<string> RestoreNamespaceHierarchy(string[] namespaces, string namespaceSeparator)
        {
            Hierarchy<string> rootSpace = new Hierarchy<string>();
            Dictionary<string, Hierarchy<string>> foundNamespaces = new Dictionary<string, Hierarchy<string>>();

            foreach (string nmspace in namespaces)
            {
                Hierarchy<string> item = GetNamespaceHierarchy(foundNamespaces, rootSpace, nmspace, namespaceSeparator);
            }
            return rootSpace;
        }

        private static Hierarchy<string> GetNamespaceHierarchy(Dictionary<string, Hierarchy<string>> foundNamespaces, Hierarchy<string> root, string nmspace, string namespaceSeparator)
        {
            // The cache keeps one node per namespace. The recursion creates missing ancestors, and
            // each node is linked to its parent before being cached.
            if (foundNamespaces.ContainsKey(nmspace)) return foundNamespaces[nmspace];

            Hierarchy<string> item = new Hierarchy<string>(nmspace);

            string parentNamespace = GetParentNamespace(nmspace, namespaceSeparator);

            if (parentNamespace != null)
            {
                Hierarchy<string> parent = GetNamespaceHierarchy(foundNamespaces, root, parentNamespace, namespaceSeparator);
                parent.Add(item);
            }
            else
            {
                root.Add(item);
            }

            foundNamespaces.Add(nmspace, item);

            return item;
        }

        private static string GetParentNamespace(string nmspace, string namespaceSeparator)
        {
            // Works with multi-character separators too, e.g. "A::B::C" with "::" gives "A::B". No
            // separator means a top-level namespace.
            var dotIndex = nmspace.LastIndexOf(namespaceSeparator);
            if (dotIndex == -1) return null;
            return nmspace.Substring(0, dotIndex);
        }

        private static string GetNamespaceName(string nmspace, string namespaceSeparator)
        {
            var dotIndex = nmspace.LastIndexOf(namespaceSeparator);
            // "A" stays "A"; "A.B.C" gives "C".
            if (dotIndex == -1) return nmspace;
            return nmspace.Substring(dotIndex + 1);
        }
    }
}
