using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Importing
{
    /// <summary>
    /// An import of data descriptions into UML classes, as the import dialogs drive it: the files'
    /// folders go to the target folder, each with a class diagram of its elements when
    /// AddNewElementsToDiagram is set.
    /// </summary>
    public abstract class ClassModelImporter : ModelImporter
    {
        protected ClassModelImporter(Project project) : base(project)
        {
        }

        public bool AddNewElementsToDiagram { get; set; } = true;

        /// <summary>
        /// Whether the elements go to a folder for each namespace, where the files name namespaces
        /// (.NET assemblies); else they go to a folder for each file.
        /// </summary>
        public bool CreateHierarchyByNamespaces { get; set; }

        /// <summary>
        /// The folder that receives the files' folders.
        /// </summary>
        public Folder TargetFolder { get; set; }

        /// <summary>
        /// When set, the folder that receives the files' folders instead of TargetFolder.
        /// </summary>
        public Folder TargetRepository { get; set; }

        /// <summary>
        /// Told the share of the files read so far (0 to 1).
        /// </summary>
        public Action<float> ShowProgressAction { get; set; }

        public List<Diagram> Import(IEnumerable<string> files)
        {
            List<string> fileList = files.ToList();
            int done = 0;
            List<Diagram> diagrams = Import(TargetRepository ?? TargetFolder ?? Project.Folders.FirstOrDefault(), fileList.Select(file =>
            {
                ShowProgressAction?.Invoke((float)done++ / Math.Max(1, fileList.Count));
                return file;
            }));
            // 1 tells the dialog that the import is over: its progress window closes
            ShowProgressAction?.Invoke(1);
            return diagrams;
        }

        protected override Diagram CreateDiagram(Folder parentFolder, string nmspace, List<IModelElement> elements)
        {
            if (!AddNewElementsToDiagram)
                return null;
            Diagram diagram = NewDiagram(parentFolder);
            diagram.Name = nmspace;
            return AddToDiagram(diagram, elements);
        }

        /// <summary>
        /// An empty diagram of the kind that shows the import's elements (a class diagram unless the
        /// kind has a diagram of its own).
        /// </summary>
        protected virtual Diagram NewDiagram(Folder folder)
        {
            return new UmlClassDiagram(folder);
        }

        /// <summary>
        /// Adds an attribute typed by the type's name (none for null); an array's has the multiplicity "*".
        /// </summary>
        protected void AddAttribute(UmlClass umlClass, string name, string typeName, bool isArray, string defaultValue)
        {
            umlClass.AddAttribute(new AttributeField(name)
            {
                Type = typeName == null ? null : Project.TypeManager.GetTypeByName(typeName, true),
                Multiplicity = isArray ? "*" : "",
                DefaultValue = defaultValue
            });
        }

        protected static string ToClassName(string name)
        {
            return name.Length == 0 ? name : char.ToUpperInvariant(name[0]) + name.Substring(1);
        }
    }
}
