/*
 * Turns source files of a chosen language into UML model elements, folders and diagrams in a
 * project. Files are read and parsed, a generator groups the resulting elements by namespace, and
 * the namespace names are rebuilt into a tree by splitting at the separator. Walking that tree
 * builds packages, folders, repositories and class diagrams, but each step only appends to a
 * shared command list. Nothing in the project changes until Import runs the whole list as one
 * combined command.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;
using ElleRen.Core.SourceCodeParsing.Definitions;
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;

namespace ElleRen.Dialogs.Importing.SourceCode
{
	/// <summary>
	/// Holds a language's filter strings and the parser definition; ToString returns only the name.
	/// </summary>
	public class LanguageItem
	{
		private string name;
		private string filesFilter;
		private string filesPattern;
		private string projectFilter;
		private SourceCodeLanguageDefinition definition;

		public string Name { get { return name; } set { name = value; } }
		public string FilesFilter { get { return filesFilter; } set { filesFilter = value; } }
		public string FilesPattern { get { return filesPattern; } set { filesPattern = value; } }
		public string ProjectFilter { get { return projectFilter; } set { projectFilter = value; } }
		public SourceCodeLanguageDefinition Definition { get { return definition; } set { definition = value; } }

		public override string ToString()
		{
			return name;
		}
	}
	public class SourceCodeImporter
	{
		/// <summary>
		/// Splits namespace names into levels, so it shapes the rebuilt tree, folder names and
		/// package names.
		/// </summary>
		private string namespaceSeparator = ".";
		private List<string> files = new List<string>();
		private Project project;
		private Action<float> showProgressAction;
		private List<Diagram> createdDiagrams = new List<Diagram>();
		private Dictionary<string, UmlPackage> packages = new Dictionary<string, UmlPackage>();
		private LanguageItem language;

		public string NamespaceSeparator { get { return namespaceSeparator; } set { namespaceSeparator = value; } }
		/// <summary>
		/// Returns the live list, so paths added here are used by the parameterless Import.
		/// </summary>
		public List<string> Files { get { return files; } }
		public Project Project { get { return project; } }
		public ReadOnlyCollection<Diagram> CreatedDiagrams { get { return createdDiagrams.AsReadOnly(); } }
		public Dictionary<string, UmlPackage> Packages { get { return packages; } }
		public Action<float> ShowProgressAction { get { return showProgressAction; } set { showProgressAction = value; } }
		public LanguageItem Language { get { return language; } }
		public bool AddNewElementsToDiagram { get; set; }
		public bool UpdateExistingElements { get; set; }
		public bool DeleteMissingeElements { get; set; }
		public bool CreateHierarchyByNamespaces { get; set; }
		public Folder TargetFolder { get; set; }
		public Folder TargetRepository { get; set; }
		public bool IncludeClasses { get; set; }
		public bool IncludePackages { get; set; }

		/// <summary>
		/// IncludeClasses and IncludePackages stay false by default, so Import builds nothing until
		/// a caller sets at least one of them.
		/// </summary>
		private SourceCodeImporter()
		{
			AddNewElementsToDiagram = true;
			UpdateExistingElements = true;
			CreateHierarchyByNamespaces = true;
		}
		public SourceCodeImporter(LanguageItem language, Project project) : this()
		{
			this.language = language;
			this.project = project;
		}

		public void Import(IList<string> files)
		{
			// Copies the caller's list so later changes to it do not affect this import.
			this.files = new List<string>(files);
			Import();
		}

		public void Import()
		{
			Dictionary<string, List<IModelElement>> diagramItems = GetDiagramItems(files);
			// The dictionary keys are the namespace names, so only namespaces that the generator
			// reported, plus their ancestors, appear in the tree.
			Hierarchy<string> namespaceHierarchy = RestoreNamespaceHierarchy(diagramItems.Select(x => x.Key).ToArray(), namespaceSeparator);

			List<Command> commands = new List<Command>();

			// Shared by the package and class passes so an element already placed on a class
			// diagram is skipped on later ones.
			Dictionary<IModelElement, IConcreteDiagramElement> processedElements = new Dictionary<IModelElement, IConcreteDiagramElement>();

			createdDiagrams = new List<Diagram>();

			if (IncludePackages)
				ProcessPackages(TargetFolder, namespaceHierarchy, processedElements, commands);
			if (IncludeClasses)
				foreach (Hierarchy<string> hierarchy in namespaceHierarchy.NestedItems)
					createdDiagrams.AddRange(ProcessNamespaceClasses(TargetFolder, TargetRepository ?? TargetFolder, hierarchy, diagramItems, processedElements, commands));

			// Commands run in the order added, so each folder command precedes the moves and
			// diagrams that use that folder.
			CombinedCommand command = new CombinedCommand("SourceCodeParsing", commands);
			project.Execute(command);
		}
		private void ProcessPackages(Folder targetFolder, Hierarchy<string> namespaceHierarchy, Dictionary<IModelElement, IConcreteDiagramElement> processedElements, List<Command> commands)
		{
			// A null parent makes top-level namespaces packages with no containment.
			List<IModelElement> items = CreateUmlPackages(namespaceHierarchy, null);

			MoveElementsToRepositoryCommand moveElementsToRepositoryCommand = new MoveElementsToRepositoryCommand(TargetRepository ?? targetFolder, items);
			commands.Add(moveElementsToRepositoryCommand);

			if (AddNewElementsToDiagram)
			{
				Diagram diagram = new UmlPackageDiagram(targetFolder);
				diagram.Name = "Packages";
				diagram.Namespace = "";

				// Relations sort last, so the elements they connect get their concrete items
				// earlier in the same pass.
				foreach (var element in items.OrderBy(x => (x is IAbstractRelation) ? 1 : 0))
				{
					IConcreteDiagramElement concreteElement = ElementCreator.CreateConcreteItem(diagram, element, processedElements);
					diagram.AddElement(concreteElement);
				}

				commands.Add(new AddDiagramCommand(targetFolder, diagram));
				commands.Add(new LayoutCommand(diagram.AllElements.ToList(), new EnhancedSmartLayoutMaker()));
			}
		}
		/// <summary>
		/// Walks depth first; for the tree A then A.B it yields package A, package B, and a
		/// containment from B to A.
		/// </summary>
		private List<IModelElement> CreateUmlPackages(Hierarchy<string> namespaceHierarchy, UmlPackage parent)
		{
			List<IModelElement> elements = new List<IModelElement>();
			foreach (Hierarchy<string> child in namespaceHierarchy.NestedItems)
			{
				string name = GetNamespaceName(child.Value, namespaceSeparator);
				UmlPackage package = new UmlPackage(project, name);
				elements.Add(package);

				if (parent != null)
				{
					UmlContainment containment = new UmlContainment(project, "");
					containment.FromItem = package;
					containment.ToItem = parent;
					elements.Add(containment);
				}

				elements.AddRange(CreateUmlPackages(child, package));
			}
			return elements;
		}
		private Dictionary<string, List<IModelElement>> GetDiagramItems(IList<string> files)
		{
			// The progress callback is called without a null check, so it must be set before
			// importing.
			showProgressAction(0f);

			Parser enhancedParser = new Parser(language.Definition);

			List<string> notFound = new List<string>();
			List<ParsedFile> parsedFiles = new List<ParsedFile>();
			for (int i = 0; i < files.Count; i++)
			{
				string file = files[i];
				// Any failure reading or parsing a file skips it and adds its path to notFound;
				// the rest of the files are still processed.
				try
				{
					string fileContent = File.ReadAllText(file);
					List<ParsedPart> allParts = enhancedParser.Parse(fileContent);
					parsedFiles.Add(new ParsedFile(allParts));
				}
				catch
				{
					notFound.Add(file);
				}
				// With four files this reports 0, 0.25, 0.5 and 0.75, then 1 after generation;
				// with no files the loop never divides.
				showProgressAction((float)i / files.Count);
			}

			// types, variables generating
			NewObjectStructureGenerator generator = new NewObjectStructureGenerator(language.Definition.Name, project, parsedFiles);
			generator.Generate();


			Dictionary<string, List<IModelElement>> namespaces = generator.GetNamespacesWithElements();

			showProgressAction(1f);
			return namespaces;
		}
		/// <summary>
		/// Children are processed before this namespace, so nested diagrams come first in the
		/// result and claim shared elements first.
		/// </summary>
		private List<Diagram> ProcessNamespaceClasses(Folder parentFolder, Folder parentRepository, Hierarchy<string> hierarchy, Dictionary<string, List<IModelElement>> allElements, Dictionary<IModelElement, IConcreteDiagramElement> processedElements, List<Command> commands)
		{
			List<Diagram> result = new List<Diagram>();

			string actNamespace = hierarchy.Value;

			// Stays null when diagrams are off, and children then receive null as their parent
			// folder.
			Folder folder = null;

			if (AddNewElementsToDiagram)
			{
				folder = GetDiagramFolder(parentFolder, actNamespace, commands);
			}

			Folder repository = GetRepository(parentRepository, folder, actNamespace, commands);

			foreach (Hierarchy<string> child in hierarchy.NestedItems)
			{
				result.AddRange(ProcessNamespaceClasses(folder, repository, child, allElements, processedElements, commands));
			}

			// A namespace that exists only as an ancestor, such as A when only A.B has elements,
			// gets folders but no diagram.
			if (allElements.ContainsKey(actNamespace))
			{
				List<IModelElement> items = allElements[actNamespace];
				if (items.Count > 0)
				{
					MoveElementsToRepositoryCommand moveElementsToRepositoryCommand = new MoveElementsToRepositoryCommand(repository, items);
					commands.Add(moveElementsToRepositoryCommand);

					if (AddNewElementsToDiagram)
					{
						Diagram diagram = new UmlClassDiagram(folder);
						if (CreateHierarchyByNamespaces)
						{
							// The folder is named after the last segment, so A.B gives a diagram
							// named B.
							diagram.Name = folder.Name;
						}
						else
						{
							diagram.Name = actNamespace;
						}
						diagram.Namespace = actNamespace;

						foreach (var element in items.OrderBy(x => (x is IAbstractRelation) ? 1 : 0))
						{
							// Adding to processedElements here keeps an element from appearing on
							// two class diagrams.
							if (!processedElements.ContainsKey(element))
							{
								IConcreteDiagramElement concreteElement = ElementCreator.CreateConcreteItem(diagram, element, processedElements);
								diagram.AddElement(concreteElement);
								processedElements.Add(element, concreteElement);
							}
						}

						commands.Add(new AddDiagramCommand(folder, diagram));
						commands.Add(new LayoutCommand(diagram.AllElements.ToList(), new EnhancedSmartLayoutMaker()));
						result.Add(diagram);
					}
				}
			}
			return result;
		}
		private Folder GetRepository(Folder parentRepository, Folder parentFolder, string nmspace, List<Command> commands)
		{
			// Without a repository, elements go into this namespace's diagram folder, or into the
			// parent repository when no folder was created.
			if (TargetRepository == null)
				return parentFolder ?? parentRepository;

			Folder folder = new Folder(project);
			folder.Name = GetNamespaceName(nmspace, namespaceSeparator);
			folder.Namespace = nmspace;

			// With no parent, the folder is added at the project's top level.
			if (parentRepository == null)
			{
				Command addCommand = new AddFolderCommand(project, folder);
				commands.Add(addCommand);
			}
			else
			{
				Command addCommand = new AddNestedFolderCommand(parentRepository, folder);
				commands.Add(addCommand);
			}

			return folder;
		}
		private Folder GetDiagramFolder(Folder parentFolder, string nmspace, List<Command> commands)
		{
			Folder folder;
			// When off, no folder is made and diagrams land in the parent folder, which at the top
			// is TargetFolder.
			if (CreateHierarchyByNamespaces)
			{
				folder = new Folder(project);
				folder.Name = GetNamespaceName(nmspace, namespaceSeparator);
				folder.Namespace = nmspace;

				if (parentFolder == null)
				{
					Command addCommand = new AddFolderCommand(project, folder);
					commands.Add(addCommand);
				}
				else
				{
					Command addCommand = new AddNestedFolderCommand(parentFolder, folder);
					commands.Add(addCommand);
				}
			}
			else
			{
				folder = parentFolder;
			}


			return folder;
		}

		/// <summary>
		/// For A.B.C and A.D this builds A with children A.B and A.D, and A.B.C under A.B; children
		/// follow first appearance.
		/// </summary>
		public static Hierarchy<string> RestoreNamespaceHierarchy(string[] namespaces, string namespaceSeparator)
		{
			Hierarchy<string> result = new Hierarchy<string>();
			Dictionary<string, Hierarchy<string>> foundNamespaces = new Dictionary<string, Hierarchy<string>>();

			foreach (string nmspace in namespaces)
			{
				GetNamespaceHierarchy(foundNamespaces, result, nmspace, namespaceSeparator);
			}
			return result;
		}

		private static Hierarchy<string> GetNamespaceHierarchy(Dictionary<string, Hierarchy<string>> foundNamespaces, Hierarchy<string> root, string nmspace, string namespaceSeparator)
		{
			// The lookup gives each namespace exactly one node, even when it is reached as an
			// ancestor and also listed itself.
			if (foundNamespaces.ContainsKey(nmspace))
			{
				return foundNamespaces[nmspace];
			}

			Hierarchy<string> hl = new Hierarchy<string>(nmspace);
			string parent = GetParentNamespace(nmspace, namespaceSeparator);
			if (parent != null)
			{
				// Recursion creates any missing ancestors first, then attaches this node to its
				// parent.
				GetNamespaceHierarchy(foundNamespaces, root, parent, namespaceSeparator).Add(hl);
			}
			else
			{
				root.Add(hl);
			}
			foundNamespaces.Add(nmspace, hl);
			return hl;
		}

		private static string GetParentNamespace(string nmspace, string namespaceSeparator)
		{
			// For A.B.C this returns A.B; for a name without the separator it returns null, which
			// marks a top-level namespace.
			int index = nmspace.LastIndexOf(namespaceSeparator);
			if (index == -1)
				return null;
			return nmspace.Substring(0, index);
		}

		private static string GetNamespaceName(string nmspace, string namespaceSeparator)
		{
			// For A.B.C this returns C; adding the separator length also handles separators longer
			// than one character.
			int index = nmspace.LastIndexOf(namespaceSeparator);
			if (index == -1)
				return nmspace;
			return nmspace.Substring(index + namespaceSeparator.Length);
		}
	}
}
