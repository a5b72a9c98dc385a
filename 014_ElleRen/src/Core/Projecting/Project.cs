using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Filters;
using ElleRen.Core.Projecting.DynamicData;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Projecting.Aliases;
using ElleRen.Core.Projecting.Management;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.DocumentationScripting;
using ElleRen.ProjectManagement.Data;
using ProjectGlossary = ElleRen.Core.Projecting.Glossary.Glossary;

namespace ElleRen.Core.Projecting
{
	/// <summary>
	/// A project: its folders (which hold diagrams and elements), the elements that stand at the
	/// project's top, the command history, and the settings that SimXmlWriter saves with it.
	/// </summary>
	public partial class Project : IDisposable, GarreTix.Common.TextRendering.ILinkableObjectOwner, IElementRepository
	{
		private readonly List<Folder> folders = new List<Folder>();
		private readonly List<IModelElement> elements = new List<IModelElement>();
		private readonly Dictionary<string, IModelElement> modelElements = new Dictionary<string, IModelElement>();
		private readonly Dictionary<string, IElementField> fields = new Dictionary<string, IElementField>();
		private readonly GarreTix.Common.Commands.CommandStack executedCommands = new GarreTix.Common.Commands.CommandStack();
		// Counters for default names, keyed by type name and stereotype; each is raised before
		// use, so the first name ends in 1.
		private readonly Dictionary<string, int> nameCounters = new Dictionary<string, int>();
		private Dictionary<string, int> savedNameCounters;
		private FileStream lockStream;

		/// <summary>Custom diagram definitions that this project carries without their being installed.</summary>
		public List<ElleRen.Core.CustomDiagramming.CustomDiagramDefinition> TemporaryCustomDiagrams { get; } = new List<ElleRen.Core.CustomDiagramming.CustomDiagramDefinition>();

		/// <summary>The element definitions of TemporaryCustomDiagrams, by their global unique id.</summary>
		public Dictionary<string, ElleRen.Core.CustomDiagramming.ElementDefinition> AllTemporaryElements { get; } = new Dictionary<string, ElleRen.Core.CustomDiagramming.ElementDefinition>();

		public Project(string name)
		{
			this.Name = name;
			this.Uid = Guid.NewGuid().ToString();
			this.CreationDate = DateTime.Now;
			this.Glossary = new ProjectGlossary(this);
			this.TypeManager.Project = this;
			this.executedCommands.Executed += (s, e) => { this.IsChanged = true; this.ChangeVersion++; this.CommandExecuted?.Invoke(this, e); this.CommandAdded?.Invoke(this, EventArgs.Empty); };
			this.executedCommands.Undone += (s, e) => { this.IsChanged = true; this.ChangeVersion++; this.CommandUndone?.Invoke(this, e); };
			this.executedCommands.Redone += (s, e) => { this.IsChanged = true; this.ChangeVersion++; this.CommandRedone?.Invoke(this, e); };
		}

		/// <summary>A project whose type sets come from the repository (null: none).</summary>
		public Project(string name, CommonDataRepository commonDataRepository) : this(name)
		{
			this.CommonDataRepository = commonDataRepository;
		}

		public CommonDataRepository CommonDataRepository { get; set; }

		public string Uid { get; set; }
		private string name;
		public string Name
		{
			get { return name; }
			set
			{
				if (name == value) return;
				name = value;
				NameChanged?.Invoke(this, EventArgs.Empty);
			}
		}
		public string Authors { get; set; }
		public string Description { get; set; }
		public DateTime CreationDate { get; set; }
		public bool IsChanged { get; set; }
		/// <summary>Tells the change processors (the team server's synchronization) of the changes of the project's items; null while none listens.</summary>
		public ElleRen.Synchro.Synchronization.ObjectChangeNotifier ChangeNotifier { get; set; }
		/// <summary>The locks of a shared project's items; null for a project that is not shared.</summary>
		public ElleRen.Synchro.Synchronization.Locking.ILockManager LockManager { get; set; }
		public bool IsReadOnly { get; set; }
		public bool IsReadOnlyFile { get; set; }
		public bool IsMultiFile { get; set; }
		public bool TrackedChanges { get; set; }
		public string Password { get; set; }
		public GarreTixPath Filename { get; set; }
		public string ProjectDirectory { get; set; }
		public string ProjectResourceDirectory { get; set; }
		public string DefaultTypeSetName { get; set; }

		public ApplicationCommandProcessor ApplicationProcessor { get; set; }
		private Styles.StyleSet styleSet;
		/// <summary>The styles of the project; setting it tells StyleSetChanged.</summary>
		public Styles.StyleSet StyleSet
		{
			get { return styleSet; }
			set
			{
				styleSet = value;
				StyleSetChanged?.Invoke(this, EventArgs.Empty);
			}
		}
		public event EventHandler StyleSetChanged;
		public TypeManager TypeManager { get; set; } = new TypeManager();
		public List<CustomFilter> Filters { get; } = new List<CustomFilter>();
		public AliasManager AliasManager { get; set; } = new AliasManager();
		/// <summary>The alias group whose aliases elements show; null shows their names.</summary>
		public AliasGroup CurrentAliasGroup { get; set; }
		public List<DataSource> DataSources { get; } = new List<DataSource>();
		public List<DataBinding> DataBindings { get; } = new List<DataBinding>();

		public GarreTix.Common.Commands.CommandStack ExecutedCommands { get { return executedCommands; } }

		/// <summary>The persons, tasks ... of the project (saved with it).</summary>
		public ManagementData ManagementData { get; set; } = new ManagementData();
		/// <summary>The documentation templates that the project holds.</summary>
		public List<IDocumentationTemplate> Templates { get; } = new List<IDocumentationTemplate>();

		/// <summary>How the project was last printed; null until it is printed.</summary>
		public ProjectPrintSettings PrintSettings { get; set; }
		/// <summary>The documents of the project; a document's ParentFolder is null at the project's top.</summary>
		public List<SimDocument> Documents { get; } = new List<SimDocument>();
		/// <summary>The project's glossary; every project has one, which SimXmlWriter saves.</summary>
		public ProjectGlossary Glossary { get; set; }

		/// <summary>The glossaries of the project: its glossary, then those its folders hold.</summary>
		public IEnumerable<ProjectGlossary> Glossaries
		{
			get { return (Glossary == null ? Enumerable.Empty<ProjectGlossary>() : new[] { Glossary }).Concat(GetAllFolders().SelectMany(x => x.Glossaries)); }
		}

		public event GarreTix.Common.Commands.CommandStack.ExecutedEventHandler CommandExecuted;
		public event GarreTix.Common.Commands.CommandStack.ExecutedEventHandler CommandUndone;
		public event GarreTix.Common.Commands.CommandStack.ExecutedEventHandler CommandRedone;

		/// <summary>Top-level folders of the project, in their order.</summary>
		public IReadOnlyList<Folder> Folders { get { return folders; } }

		/// <summary>Elements that stand at the project's top (saved under "items").</summary>
		public IReadOnlyList<IModelElement> Elements { get { return elements; } }

		public void AddFolder(Folder folder)
		{
			if (folder == null || folders.Contains(folder)) return;
			folder.Project = this;
			folders.Add(folder);
			this.IsChanged = true;
		}

		public void RemoveFolder(Folder folder)
		{
			if (folders.Remove(folder)) this.IsChanged = true;
		}

		public void AddElement(IModelElement element)
		{
			if (element == null || elements.Contains(element)) return;
			elements.Add(element);
			RegisterModelElement(element);
		}

		public void RemoveElement(IModelElement element)
		{
			elements.Remove(element);
			UnregisterModelElement(element);
		}

		// The project is the repository of the elements at its top; it holds no tagged values.
		Project IElementRepository.Project { get { return this; } }
		public string Namespace { get; set; }
		ICollection<IModelElement> IElementRepository.Elements { get { return elements; } }
		ICollection<ModelElementBase> IElementRepository.ElementBases { get { return elements.Select(x => x.Base).ToList(); } }

		public void AddElementBaseToRepository(ModelElementBase item)
		{
			if (item != null && item.Model != null) AddElement(item.Model);
		}

		public void RemoveElementFromRepository(IModelElement item)
		{
			RemoveElement(item);
		}

		public void RemoveElementBaseFromRepository(ModelElementBase item)
		{
			if (item != null) RemoveElement(item.Model);
		}

		public ModelElementBase RemoveElementFromRepository(string uid)
		{
			IModelElement item = elements.FirstOrDefault(x => x.Uid == uid);
			if (item == null) return null;
			RemoveElement(item);
			return item.Base;
		}

		public List<IModelElement> FindModelElementsInRepository(Func<IModelElement, bool> filter)
		{
			return elements.Where(filter).ToList();
		}

		bool IElementRepository.ContainsTag(string tag) { return false; }
		bool IElementRepository.ContainsTaggedValue(string tag, string value) { return false; }
		string IElementRepository.GetTaggedValue(string tag) { return null; }
		List<object> IElementRepository.GetTaggedValues(string tag) { return new List<object>(); }

		/// <summary>Removes the element from the project: from its folder (or the project's top) and from the register.</summary>
		public void RemoveItem(IModelElement element)
		{
			if (element == null) return;
			if (element.Repository is Folder folder) folder.RemoveElementFromRepository(element);
			elements.Remove(element);
			UnregisterModelElement(element);
		}

		/// <summary>Every element of the project is registered here by its id, wherever it stands.</summary>
		public void RegisterModelElement(IModelElement element)
		{
			if (element == null || string.IsNullOrEmpty(element.Uid)) return;
			modelElements[element.Uid] = element;
			if (element.Project != this) element.Project = this;
		}

		public void UnregisterModelElement(IModelElement element)
		{
			if (element == null || element.Uid == null) return;
			if (modelElements.TryGetValue(element.Uid, out IModelElement known) && known == element)
				modelElements.Remove(element.Uid);
		}

		public void RegisterField(IElementField field)
		{
			if (field != null && field.Uid != null) fields[field.Uid] = field;
		}

		public void UnregisterField(IElementField field)
		{
			if (field != null && field.Uid != null) fields.Remove(field.Uid);
		}

		public IElementField GetFieldById(string id)
		{
			if (id == null) return null;
			fields.TryGetValue(id, out IElementField field);
			return field;
		}

		/// <summary>
		/// Finds an element by its id; with searchInFields, a field of that id gives its owner.
		/// </summary>
		public IModelElement GetModelElementById(string id, bool searchInFields)
		{
			if (id == null) return null;
			if (modelElements.TryGetValue(id, out IModelElement element)) return element;
			if (searchInFields && fields.TryGetValue(id, out IElementField field) && field.OwnerElement != null)
				return field.OwnerElement.Model;
			return null;
		}

		public IModelElement FindModelElementInAllRepositories(string id)
		{
			return GetModelElementById(id, false);
		}

		public List<IModelElement> FindModelElements(Func<IModelElement, bool> filter)
		{
			return GetAllModelElementsInProject().Where(filter).ToList();
		}

		public IModelElement GetModelElementByName(string name, Type type)
		{
			return GetAllModelElementsInProject().FirstOrDefault(x => x.Name == name && (type == null || type.IsInstanceOfType(x)));
		}

		public List<IModelElement> GetAllModelElementsInProject()
		{
			return modelElements.Values.ToList();
		}

		/// <summary>
		/// Elements of the project: those at the top, in folders (recursively) and nested in other
		/// elements, as the flags say, that pass the filter.
		/// </summary>
		public List<IModelElement> GetElements(bool includeProjectElements, bool includeFolderElements, bool includeNested, Func<IModelElement, bool> filter = null)
		{
			IEnumerable<IModelElement> result = Enumerable.Empty<IModelElement>();
			if (includeProjectElements) result = result.Concat(elements);
			if (includeFolderElements) result = result.Concat(GetAllFolders().SelectMany(f => f.Elements));
			if (includeNested) result = result.Concat(result.ToList().SelectMany(e => e.GetAllOwnedItemsRecursively(false)));
			return result.Distinct().Where(x => filter == null || filter(x)).ToList();
		}

		/// <summary>
		/// Binds the entities together after loading or importing: each element resolves what it
		/// knows only by id (a relationship's ends ...), then the folders bind what their diagrams
		/// refer to.
		/// </summary>
		public void BindEntities()
		{
			foreach (IModelElement element in GetAllModelElementsInProject()) element.ReplacePlaceholders();
			foreach (Folder folder in folders) folder.BindReferences();
		}

		public List<Folder> GetAllFolders()
		{
			var result = new List<Folder>();
			foreach (Folder folder in folders)
			{
				result.Add(folder);
				result.AddRange(folder.GetAllNestedFolders());
			}
			return result;
		}

		public List<Diagram> GetAllDiagrams()
		{
			List<Diagram> diagrams = new List<Diagram>();
			foreach (Folder folder in GetAllFolders()) diagrams.AddRange(folder.Diagrams);
			foreach (IModelElement element in GetAllModelElementsInProject())
				if (element.NestedDiagrams != null) diagrams.AddRange(element.NestedDiagrams);
			return diagrams.Distinct().ToList();
		}

		public Diagram GetDiagramById(string id)
		{
			return GetAllDiagrams().FirstOrDefault(d => d.Uid == id);
		}

		public Folder GetFolderById(string id)
		{
			return GetAllFolders().FirstOrDefault(f => f.Uid == id);
		}

		public GarreTix.Common.TextRendering.ILinkableObject GetLinkableObjectByID(string uid)
		{
			return (GarreTix.Common.TextRendering.ILinkableObject)GetModelElementById(uid, false) ?? (GarreTix.Common.TextRendering.ILinkableObject)GetDiagramById(uid) ?? GetFolderById(uid);
		}

		/// <summary>Runs a command and puts it on the undo stack.</summary>
		public void Execute(Command command)
		{
			executedCommands.Execute(command);
		}

		public Command Undo()
		{
			return executedCommands.Undo();
		}

		public Command Redo()
		{
			return executedCommands.Redo();
		}

		/// <summary>A default name: the type's name followed by its next number, e.g. "Class1".</summary>
		public string GetDefaultName(Type type, string stereotype = null)
		{
			string defaultName = MetaModel.MetaModel.Instance.GetElementType(type, false, false)?.DefaultName;
			string typeName = !string.IsNullOrEmpty(stereotype)
				? stereotype.Substring(0, 1).ToUpper() + stereotype.Substring(1)
				: !string.IsNullOrEmpty(defaultName) ? defaultName : type.Name;
			return typeName + NextCounter(type.FullName + "|" + stereotype);
		}

		public string GetDefaultName<TStereotype>(Type type, TStereotype stereotype) where TStereotype : Stereotypes.Stereotype
		{
			return GetDefaultName(type, stereotype?.Name);
		}

		public string GetDefaultName(IModelElement element)
		{
			return GetDefaultName(element.GetType());
		}

		public string GetDefaultNameForDiagram(Diagram diagram)
		{
			string typeName = diagram.TypeName ?? "Diagram";
			return typeName + " " + NextCounter("diagram|" + diagram.GetType().FullName);
		}

		public string GetDefaultNameForDocument()
		{
			return "Document " + NextCounter("document");
		}

		/// <summary>A default custom id: the element type's next number in the format "ITM###", e.g. "ITM001".</summary>
		public string GetDefaultCustomID(IModelElement element)
		{
			return GetDefaultCustomID(element, NextCounter("custom-id|" + element.GetType().FullName));
		}

		/// <summary>
		/// The number in the custom id format: '#' marks are filled from the right with its digits
		/// and the rest with zeros; digits that do not fit go before the leftmost mark.
		/// </summary>
		public string GetDefaultCustomID(IModelElement element, int number)
		{
			string format = "ITM###";
			string num = number.ToString();
			int lastIndex = format.Length;
			for (int i = num.Length - 1; i >= 0; i--)
			{
				int index = format.LastIndexOf('#');
				if (index >= 0)
				{
					format = format.Remove(index, 1).Insert(index, num[i].ToString());
					lastIndex = index;
				}
				else
				{
					format = format.Insert(lastIndex, num.Substring(0, i + 1));
					break;
				}
			}
			return format.Replace("#", "0");
		}

		public string GetDefaultNameForFolder()
		{
			return "Folder " + NextCounter("folder");
		}

		private int NextCounter(string key)
		{
			nameCounters.TryGetValue(key, out int value);
			value++;
			nameCounters[key] = value;
			return value;
		}

		public void SaveCountersState()
		{
			savedNameCounters = new Dictionary<string, int>(nameCounters);
		}

		public void RestoreCountersState()
		{
			if (savedNameCounters == null) return;
			nameCounters.Clear();
			foreach (var pair in savedNameCounters) nameCounters[pair.Key] = pair.Value;
		}

		public void SaveCounters(XmlTextWriter writer)
		{
			writer.WriteStartElement("counters");
			foreach (var pair in nameCounters)
			{
				writer.WriteStartElement("counter");
				writer.WriteAttributeString("key", pair.Key);
				writer.WriteAttributeString("value", pair.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		public void LoadCounters(System.Xml.Linq.XElement countersElement)
		{
			if (countersElement == null) return;
			foreach (var counter in countersElement.Elements("counter"))
				nameCounters[(string)counter.Attribute("key")] = (int)counter.Attribute("value");
		}

		/// <summary>The folder beside a project file that holds its images and other resources.</summary>
		public static string GetProjectResourceDirectory(string fileName)
		{
			return Path.Combine(Path.GetDirectoryName(fileName) ?? "", Path.GetFileNameWithoutExtension(fileName) + "_files");
		}

		/// <summary>Keeps the saved file open for reading only, so that others see it in use.</summary>
		public void LockFile()
		{
			UnlockFile();
			if (Filename == null || !File.Exists(Filename.Path)) return;
			try { lockStream = new FileStream(Filename.FullName, FileMode.Open, FileAccess.Read, FileShare.Read); }
			catch (IOException) { lockStream = null; }
		}

		public void UnlockFile()
		{
			lockStream?.Dispose();
			lockStream = null;
		}

		public void Dispose()
		{
			UnlockFile();
			executedCommands.Clear();
		}

		public event EventHandler NameChanged;
		/// <summary>Raised after each command that runs (besides undo and redo).</summary>
		public event EventHandler CommandAdded;
		public event DiagramEventHandler DiagramDeleted;
		public event ModelElementEventHandler ModelElementDeleted;
		public event ResourceItemEventHandler ResourceItemDeleted;

		public void OnResourceItemDeleted(ResourceItem item)
		{
			ResourceItemDeleted?.Invoke(this, new ResourceItemEventArgs(item));
		}

		/// <summary>Raised by every command done, undone or redone: the automatic backup saves when it has grown.</summary>
		public int ChangeVersion { get; private set; }

		/// <summary>A project made for a while (a draft, a comparison ...), which is never offered to save.</summary>
		public bool IsTemporary { get; set; }

		/// <summary>The resolution that diagram sizes in pixels are reckoned at.</summary>
		public int DefaultDpi { get; set; } = 96;

		public List<ModelVersion> Versions { get; } = new List<ModelVersion>();

		/// <summary>The person who works on the project now; new elements name them as their creator.</summary>
		public Person CurrentPerson { get; private set; }

		public void SetCurrentPerson(string id, string firstName, string lastName, string email)
		{
			CurrentPerson = new Person { ObjectUniqueID = id, Name = ((firstName ?? "") + " " + (lastName ?? "")).Trim() };
		}

		public void RegisterProcessor(ApplicationCommandProcessor processor)
		{
			this.ApplicationProcessor = processor;
		}

		public IList<Diagram> Diagrams { get { return GetAllDiagrams(); } }

		public List<IModelElement> AllModelElements { get { return GetAllModelElementsInProject(); } }

		/// <summary>A new id: a GUID (the same for diagram elements and for the rest).</summary>
		public string GenerateUniqueId(bool forDiagramItem)
		{
			return Guid.NewGuid().ToString();
		}

		/// <summary>The element stands at the project's top.</summary>
		public void AddElementToRepository(IModelElement element)
		{
			AddElement(element);
		}

		/// <summary>Removes the diagram from its folder (or element) and tells DiagramDeleted.</summary>
		public void RemoveDiagram(Diagram diagram)
		{
			if (diagram == null) return;
			if (diagram.Owner is Folder folder) folder.RemoveNestedDiagram(diagram);
			else if (diagram.Owner is IModelElement owner) owner.NestedDiagrams?.Remove(diagram);
			DiagramDeleted?.Invoke(this, new DiagramEventArgs(diagram));
		}

		/// <summary>Tells ModelElementDeleted that the element left the project.</summary>
		public void OnModelElementDeleted(IModelElement element)
		{
			ModelElementDeleted?.Invoke(this, new ModelElementEventArgs(element));
		}

		public bool IsEmpty()
		{
			return elements.Count == 0 && !GetAllFolders().Any(f => f.Diagrams.Count > 0 || f.Elements.Count > 0);
		}

		public List<Diagram> FindDiagrams(Func<Diagram, bool> filter)
		{
			return GetAllDiagrams().Where(filter).ToList();
		}

		public Folder FindFolder(Func<Folder, bool> filter)
		{
			return GetAllFolders().FirstOrDefault(filter);
		}

		/// <summary>The folders (and the project's elements) that hold elements and pass the filter.</summary>
		public List<IElementRepository> FindRepositories(Func<IElementRepository, bool> filter)
		{
			return GetAllFolders().Cast<IElementRepository>().Where(filter).ToList();
		}

		/// <summary>The diagram elements of all diagrams.</summary>
		public List<IConcreteDiagramElement> GetAllDiagramElements()
		{
			return GetAllDiagrams().SelectMany(d => d.AllElements).ToList();
		}

		public List<IConcreteDiagramElement> FindDiagramElements(Func<IConcreteDiagramElement, bool> filter)
		{
			return GetAllDiagramElements().Where(filter).ToList();
		}

		public IConcreteDiagramElement FindConcreteElement(string id)
		{
			if (id == null) return null;
			return GetAllDiagramElements().FirstOrDefault(e => e.Uid == id);
		}

		public IEnumerable<IConcreteDiagramElement> GetConcreteElementsByName(string name, Type modelElementType)
		{
			return GetAllDiagramElements().Where(e => e.ModelElement != null && e.ModelElement.Name == name
				&& (modelElementType == null || modelElementType.IsInstanceOfType(e.ModelElement)));
		}

		/// <summary>
		/// The diagram of an item: the diagram itself, the diagram of a diagram element, or the first
		/// diagram that shows a model element.
		/// </summary>
		public Diagram GetDiagramOfItem(object item)
		{
			switch (item)
			{
				case Diagram diagram:
					return diagram;
				case IConcreteDiagramElement element:
					return GetAllDiagrams().FirstOrDefault(d => d.ContainsElement(element));
				case IModelElement modelElement:
					return GetAllDiagrams().FirstOrDefault(d => d.AllElements.Any(e => e.ModelElement == modelElement));
				default:
					return null;
			}
		}

		/// <summary>The diagrams that show the element, by the diagram element that shows it there.</summary>
		public Dictionary<IConcreteDiagramElement, Diagram> GetAllReferencesOf(IModelElement element)
		{
			Dictionary<IConcreteDiagramElement, Diagram> result = new Dictionary<IConcreteDiagramElement, Diagram>();
			foreach (Diagram diagram in GetAllDiagrams())
				foreach (IConcreteDiagramElement concrete in diagram.AllElements.Where(e => e.ModelElement == element))
					result[concrete] = diagram;
			return result;
		}

		/// <summary>The folder that holds an item: a folder itself, a diagram's or an element's folder.</summary>
		public Folder GetFolderOfItem(object item)
		{
			switch (item)
			{
				case Folder folder:
					return folder;
				case Diagram diagram:
					return diagram.GetOwningFolder();
				case IModelElement element:
					return element.Repository as Folder;
				case IConcreteDiagramElement concrete:
					return GetDiagramOfItem(concrete)?.GetOwningFolder();
				default:
					return null;
			}
		}

		/// <summary>A folder, diagram, model element, diagram element, mapping definition or brainstorming session of the id.</summary>
		public IIdentifiableProjectItem GetItemById(string id)
		{
			if (id == null) return null;
			return (IIdentifiableProjectItem)GetFolderById(id) ?? (IIdentifiableProjectItem)GetDiagramById(id)
				?? (IIdentifiableProjectItem)GetModelElementById(id, false) ?? (IIdentifiableProjectItem)FindConcreteElement(id)
				?? GetAllFolders().SelectMany(x => x.MappingDefinitions).FirstOrDefault(x => x.Uid == id)
				?? (IIdentifiableProjectItem)GetAllFolders().SelectMany(x => x.BrainstormingSessions).FirstOrDefault(x => x.Uid == id);
		}

		/// <summary>The versions of an element: the elements made from it (and it), the oldest first.</summary>
		public IList<IModelElement> GetModelElementVersions(IModelElement element)
		{
			string original = (element as ModelElement)?.OriginalUid ?? element.Uid;
			return GetAllModelElementsInProject().Where(e => e == element || e.Uid == original || (e as ModelElement)?.OriginalUid == original)
				.OrderBy(e => (e as ModelElement)?.CreationDate ?? DateTime.MinValue).ToList();
		}

		/// <summary>The names of all tagged values in the project, each once, sorted.</summary>
		public List<string> GetAllTaggedValueNames()
		{
			return GetAllModelElementsInProject().SelectMany(e => e.TaggedValues).Select(t => t.Name)
				.Where(n => !string.IsNullOrEmpty(n)).Distinct().OrderBy(n => n).ToList();
		}

		/// <summary>A path relative to the project file's folder made absolute; an absolute one as it is.</summary>
		public GarreTixPath GetAbsolutePath(GarreTixPath path)
		{
			if (path == null || Path.IsPathRooted(path.Path) || string.IsNullOrEmpty(ProjectDirectory)) return path;
			return new GarreTixPath(PathKind.LocalComputer, Path.GetFullPath(Path.Combine(ProjectDirectory, path.Path)));
		}

		/// <summary>The absolute path of a path relative to the project folder, as GetAbsolutePath gives it.</summary>
		public string GetFullPath(string relativePath)
		{
			return relativePath == null ? null : GetAbsolutePath(new GarreTixPath(PathKind.LocalComputer, relativePath)).Path;
		}

		/// <summary>The path relative to the project file's folder; a path elsewhere as it is.</summary>
		public string GetRelativePath(string fileName)
		{
			if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(ProjectDirectory)) return fileName;
			string directory = ProjectDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return fileName.StartsWith(directory, StringComparison.Ordinal) ? fileName.Substring(directory.Length) : fileName;
		}

		public string GetRelativePath(GarreTixPath path)
		{
			return GetRelativePath(path?.Path);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
