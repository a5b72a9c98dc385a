using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.ProjectXml
{
    /// <summary>The password of an encrypted project file, asked for while it is read.</summary>
    public class PasswordEventArgs : EventArgs
    {
        public string Password { get; set; }
    }

    /// <summary>The file is no project file (or its password was wrong).</summary>
    public class InvalidFileFormatException : Exception
    {
        public InvalidFileFormatException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Reads a project file that SimXmlWriter wrote and builds the Project again: its meta data,
    /// name counters, style set, the elements at its top and its folders with their diagrams,
    /// elements and nested folders. A reader reads once.
    /// </summary>
    public partial class SimXmlReader
    {
        private const string EncryptedFileMarker = "SIM:ENC>";
        private static Dictionary<string, Type> elementTypes;
        private readonly GarreTixPath path;
        private string password;
        private readonly List<KeyValuePair<Folder, XElement>> foldersWithDiagrams = new List<KeyValuePair<Folder, XElement>>();
        private readonly List<KeyValuePair<IModelElement, XElement>> elementsWithDiagrams = new List<KeyValuePair<IModelElement, XElement>>();

        public SimXmlReader(GarreTixPath path)
        {
            this.path = path;
        }

        public Project Project { get; private set; }

        /// <summary>The version that the file names ("9.2"); null before Load.</summary>
        public string FileVersion { get; private set; }

        /// <summary>Custom diagram definitions embedded in the file.</summary>
        public List<CustomDiagramDefinition> NewEmbeddedCustomDiagramDefinitions { get; } = new List<CustomDiagramDefinition>();

        /// <summary>Raised for an encrypted file: the handler gives the password.</summary>
        public event EventHandler<PasswordEventArgs> PasswordRequested;

        public Project Load()
        {
            if (Project != null)
                throw new InvalidOperationException("Load was already performed");
            if (path == null || !File.Exists(path.Path))
                throw new FileNotFoundException("The project file does not exist.", path?.Path);

            XElement root = ReadRoot(File.ReadAllBytes(path.Path));
            if (root == null || root.Name != "sim-project")
                throw new InvalidFileFormatException("The file is no project file: " + path.Path);
            FileVersion = GetValue(root.Attribute("version"));

            Project = new Project("", ApplicationProfile.Default.DefaultCommonDataRepository);
            Project.Filename = path;
            // an encrypted file stays encrypted with its password when the project is saved again
            Project.Password = password;
            Project.ProjectDirectory = Path.GetDirectoryName(path.Path);
            Project.ProjectResourceDirectory = Project.GetProjectResourceDirectory(path.Path);
            Project.IsMultiFile = GetValue(root.Attribute("multi-file")) == "yes";
            Project.TrackedChanges = root.Element("change-tracking") != null;
            Project.IsReadOnlyFile = new FileInfo(path.Path).IsReadOnly;

            XElement meta = root.Element("meta");
            Project.Name = (string)meta?.Element("name") ?? "";
            Project.Authors = (string)meta?.Element("authors");
            Project.Description = (string)meta?.Element("description");
            Project.DefaultTypeSetName = (string)meta?.Element("default-type-set");
            Project.LoadCounters(root.Element("counters"));
            Project.AliasManager.Load(root.Element("alias-groups"));
            foreach (XElement window in root.Element("open-windows")?.Elements("open-window") ?? Enumerable.Empty<XElement>())
                Project.OpenWindows.Add(new OpenWindow
                {
                    Type = Enum.TryParse((string)window.Attribute("type"), out WindowType type) ? type : WindowType.Diagram,
                    ResourceId = (string)window.Attribute("id"),
                    IsActive = (bool?)window.Attribute("active") ?? false
                });

            foreach (XElement reference in root.Element("project-references")?.Elements("project-reference") ?? Enumerable.Empty<XElement>())
                Project.ProjectReferences.Add(ProjectReferenceLink.Load(reference));
            foreach (XElement version in root.Element("versions")?.Elements("version") ?? Enumerable.Empty<XElement>())
                Project.Versions.Add(new ElleRen.Core.Projecting.Versioning.ModelVersion((string)version.Attribute("name")) { Description = (string)version.Attribute("description") });

            foreach (XElement definition in root.Element("custom-diagrams")?.Elements() ?? Enumerable.Empty<XElement>())
                NewEmbeddedCustomDiagramDefinitions.Add(CustomDiagramDefinition.GetFromXElement(definition));

            XElement styleSet = root.Element("style-set");
            if (styleSet != null)
                Project.StyleSet = StyleSet.FromXElement(styleSet);
            // The type sets that the project uses, found by their file names among the common
            // data's, and its custom types, before the elements that refer to them.
            XElement types = root.Element("types");
            foreach (XElement typeSet in types?.Element("type-sets")?.Elements("type-set") ?? Enumerable.Empty<XElement>())
                Project.TypeManager.AddUsedTypeSet(Project.CommonDataRepository.TypeSets.FirstOrDefault(x => Path.GetFileName(x.FileName ?? "") == GetValue(typeSet.Attribute("file"))));
            if (types?.Element("custom-types") != null)
                Project.TypeManager.CustomTypes.LoadTypes(types.Element("custom-types"));
            foreach (XElement filter in root.Element("filters")?.Elements("custom-filter") ?? Enumerable.Empty<XElement>())
                Project.Filters.Add(ElleRen.Core.Filters.CustomFilter.Load(filter));
            // A data source of a type that no class reads is left out.
            foreach (XElement dataSource in root.Element("data-sources")?.Elements(ElleRen.Core.Projecting.DynamicData.DataSource.XmlElementName) ?? Enumerable.Empty<XElement>())
                if (ElleRen.Core.Projecting.DynamicData.DataSource.Load(Project, dataSource) is { } loaded) Project.DataSources.Add(loaded);
            foreach (XElement macro in root.Element("macros")?.Elements("macro") ?? Enumerable.Empty<XElement>())
                Project.Macros.Add(ElleRen.Core.CommandProcessing.Macros.MacroProgram.FromXElement(macro));

            foreach (XElement item in root.Element("items")?.Elements("item") ?? Enumerable.Empty<XElement>())
            {
                IModelElement element = LoadModelElement(this, Project, item);
                if (element != null) Project.AddElement(element);
            }
            foreach (XElement folderElement in root.Element("models")?.Elements("model") ?? Enumerable.Empty<XElement>())
                Project.AddFolder(LoadFolder(folderElement));
            foreach (KeyValuePair<Folder, XElement> pair in foldersWithDiagrams)
            {
                foreach (XElement diagramElement in pair.Value?.Elements("diagram") ?? Enumerable.Empty<XElement>())
                    pair.Key.AddDiagram(LoadDiagram(pair.Key, diagramElement));
            }
            // The diagrams nested in elements (whose own elements may nest more), then the diagrams
            // that elements are associated with.
            for (int i = 0; i < elementsWithDiagrams.Count; i++)
            {
                foreach (XElement diagramElement in elementsWithDiagrams[i].Value.Element("diagrams")?.Elements("diagram") ?? Enumerable.Empty<XElement>())
                    elementsWithDiagrams[i].Key.AddNestedDiagram(LoadDiagram(elementsWithDiagrams[i].Key, diagramElement));
            }
            foreach (KeyValuePair<IModelElement, XElement> pair in elementsWithDiagrams)
            {
                foreach (XElement diagram in pair.Value.Element("associated-diagrams")?.Elements("diagram") ?? Enumerable.Empty<XElement>())
                    pair.Key.AddAssociatedDiagram(Project.GetDiagramById(GetValue(diagram.Attribute("id"))));
            }

            XElement management = root.Element("project-management");
            if (management != null)
                Project.ManagementData = ElleRen.ProjectManagement.Data.ManagementData.Load(management);
            XElement glossary = root.Element("glossary");
            if (glossary != null)
                Project.Glossary = ElleRen.Core.Projecting.Glossary.Glossary.Load(glossary, Project);
            // Documents and templates come after the folders, which their "folder" attribute names.
            foreach (XElement document in root.Element("documents")?.Elements("document") ?? Enumerable.Empty<XElement>())
                Project.Documents.Add(SimDocument.LoadFromXml(document, Project));
            foreach (XElement template in root.Element("document-templates")?.Elements("document") ?? Enumerable.Empty<XElement>())
                Project.Templates.Add(SimDocument.LoadFromXml(template, Project));

            // References between elements (a relationship's ends ...), and from diagrams to elements,
            // are bound once all exist: the folders bind their diagrams, then the diagrams nested in elements.
            Project.BindEntities();
            foreach (Diagram diagram in Project.GetAllDiagrams().Except(Project.GetAllFolders().SelectMany(x => x.Diagrams)))
                diagram.BindReferences();
            foreach (Folder folder in Project.GetAllFolders())
                folder.MappingDefinitions.ForEach(x => x.BindReferences());
            Project.IsChanged = false;
            return Project;
        }

        /// <summary>A diagram of the folder or element; the elements that belong to the diagram alone are known before its layers show them.</summary>
        private Diagram LoadDiagram(IDiagramOwner owner, XElement diagramElement)
        {
            var ownElements = (diagramElement.Element("elements")?.Elements("item") ?? Enumerable.Empty<XElement>())
                .Select(item => LoadModelElement(this, Project, item)).Where(x => x != null).ToList();
            ownElements.ForEach(Project.RegisterModelElement);
            Diagram diagram = Diagram.FromXElement(owner, diagramElement, this);
            ownElements.ForEach(x => diagram?.AddElementToRepository(x));
            return diagram;
        }

        /// <summary>
        /// A file is plain XML, or the marker followed by the XML encrypted with the password
        /// (which PasswordRequested gives).
        /// </summary>
        private XElement ReadRoot(byte[] bytes)
        {
            byte[] marker = Encoding.ASCII.GetBytes(EncryptedFileMarker);
            if (bytes.Length >= marker.Length && bytes.Take(marker.Length).SequenceEqual(marker))
            {
                PasswordEventArgs e = new PasswordEventArgs();
                PasswordRequested?.Invoke(this, e);
                try
                {
                    bytes = CryptoUtils.Decrypt(e.Password, bytes.Skip(marker.Length).ToArray());
                    password = e.Password;
                }
                catch (System.Security.Cryptography.CryptographicException ex)
                {
                    throw new InvalidFileFormatException("The password does not open the file.", ex);
                }
            }
            try
            {
                using (XmlTextReader reader = new XmlTextReader(new MemoryStream(bytes)) { XmlResolver = null })
                    return XDocument.Load(reader).Root;
            }
            catch (XmlException ex)
            {
                throw new InvalidFileFormatException("The file is no project file.", ex);
            }
        }

        /// <summary>
        /// A folder as Folder.Save wrote it: its elements (or the ids of elements that stand in
        /// the project's items), its diagrams and nested folders.
        /// </summary>
        private Folder LoadFolder(XElement elem)
        {
            // Made without the project, which would count a default name for it.
            Folder folder = new Folder(null, GetValue(elem.Attribute("id")) ?? Guid.NewGuid().ToString());
            folder.Project = Project;
            folder.Name = GetValue(elem.Attribute("name"));
            folder.Namespace = GetValue(elem.Attribute("namespace"));
            if (int.TryParse(GetValue(elem.Attribute("type")), out int type)) folder.FolderType = (FolderType)type;
            folder.Locked = GetValue(elem.Attribute("locked")) == "true";
            folder.Documentations.Set(ItemDocumentation.LoadDocumentations(elem), false);
            foreach (XElement item in elem.Element("elements")?.Elements("item") ?? Enumerable.Empty<XElement>())
            {
                IModelElement element = LoadModelElement(this, Project, item);
                if (element != null) folder.AddElementToRepository(element);
            }
            foreach (XElement reference in elem.Element("elements")?.Elements("element") ?? Enumerable.Empty<XElement>())
            {
                IModelElement element = Project.GetModelElementById(GetValue(reference.Attribute("ref")), false);
                if (element == null) continue;
                Project.RemoveElement(element);
                folder.AddElementToRepository(element);
            }
            foreach (XElement glossary in elem.Elements("glossary"))
            {
                var folderGlossary = ElleRen.Core.Projecting.Glossary.Glossary.Load(glossary, Project);
                folderGlossary.ParentFolder = folder;
                folder.Glossaries.Add(folderGlossary);
            }
            foreach (XElement mapping in elem.Elements("mapping-definition"))
            {
                var definition = ElleRen.Core.Projecting.Mapping.MappingDefinition.Load(mapping, Project);
                definition.ParentFolder = folder;
                folder.MappingDefinitions.Add(definition);
            }
            foreach (XElement brainstorming in elem.Elements("brainstorming-session"))
            {
                var session = ElleRen.Core.Projecting.Brainstorming.BrainstormingSession.Load(brainstorming, Project);
                session.ParentFolder = folder;
                folder.BrainstormingSessions.Add(session);
            }
            foreach (XElement resource in elem.Elements("resource-item"))
                folder.AddResourceItem(ResourceItem.Load(Project, resource));
            // Diagrams show elements of any folder: they are read once every folder's elements are.
            foldersWithDiagrams.Add(new KeyValuePair<Folder, XElement>(folder, elem.Element("diagrams")));
            foreach (XElement nested in elem.Elements("model"))
                folder.AddNestedFolder(LoadFolder(nested));
            return folder;
        }

        /// <summary>
        /// An element as ModelElement.Save wrote it; its class is the one whose TypeName the file
        /// names. Null for a type that the program does not know.
        /// </summary>
        public static IModelElement LoadModelElement(SimXmlReader reader, Project project, XElement elem)
        {
            Type type = GetElementType(GetValue(elem.Attribute("type")));
            if (type == null) return null;
            ModelElement element = (ModelElement)Activator.CreateInstance(type, true);
            element.Project = project;
            element.LoadItem(elem);
            element.SetDetailsFromXElement(reader, elem);
            if (elem.Element("diagrams") != null || elem.Element("associated-diagrams") != null)
                reader?.elementsWithDiagrams.Add(new KeyValuePair<IModelElement, XElement>(element, elem));
            return element;
        }

        /// <summary>
        /// Reads what SimXmlWriter.SaveStyle wrote: "default", a style class, or the item's own
        /// style. With resetToDefault, a missing element or "default" clears the item's own style
        /// and class; else they stay as they are.
        /// </summary>
        public static void LoadStyleTo(IStyleable item, XElement styleElement, bool resetToDefault)
        {
            string styleClass = GetValue(styleElement?.Attribute("class"));
            if (styleElement == null || styleClass == "default")
            {
                if (resetToDefault)
                {
                    item.StyleClass = null;
                    item.Style = null;
                }
                return;
            }
            if (!string.IsNullOrEmpty(styleClass))
                item.StyleClass = styleClass;
            else
                item.Style = ItemStyle.FromXElement(styleElement, "Custom");
        }

        /// <summary>Reads what SimXmlWriter.SaveTypeReference wrote: the type of the id, else of the name.</summary>
        public static UmlType LoadTypeReference(Project project, XElement elem)
        {
            return project.TypeManager.GetTypeOrCreateNew(GetValue(elem.Attribute("type-id")), GetValue(elem.Attribute("type")));
        }

        public UmlType LoadTypeReference(XElement elem)
        {
            return LoadTypeReference(Project, elem);
        }

        private static Type GetElementType(string typeName)
        {
            if (elementTypes == null)
            {
                Dictionary<string, Type> types = new Dictionary<string, Type>();
                foreach (Type type in typeof(ModelElement).Assembly.GetTypes())
                {
                    if (type.IsAbstract || type.ContainsGenericParameters || !typeof(ModelElement).IsAssignableFrom(type)) continue;
                    // TypeName is a constant of each class: it is read from an object whose
                    // constructor has not run.
                    ModelElement sample;
                    string name;
                    try { sample = (ModelElement)FormatterServices.GetUninitializedObject(type); name = sample.TypeName; }
                    catch (Exception) { continue; } // a class with no type name of its own (a placeholder) is never written
                    // a null object (the text placeholders) shares its type name with the element it stands for;
                    // a class that the element tables name for another (a subclass of it) yields to that class
                    if (name != null && !sample.IsNullObject && (!types.TryGetValue(name, out Type known) || known.IsSubclassOf(type))) types[name] = type;
                }
                elementTypes = types;
            }
            elementTypes.TryGetValue(typeName ?? "", out Type result);
            return result;
        }
    }
}
