using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Layouts.Hierarchy;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.Diagramming
{
    /// <summary>
    /// Makes a package diagram of the project's folder tree: a package for each folder, below
    /// its parent folder's package and joined to it by a containment. The diagram belongs to the
    /// target folder but is not added to it; the caller adds it.
    /// </summary>
    public class PackageDiagramGenerator
    {
        private readonly Project project;
        private readonly Folder targetFolder;

        public PackageDiagramGenerator(Project project, Folder targetFolder)
        {
            this.project = project;
            this.targetFolder = targetFolder;
        }

        public Diagram Generate()
        {
            Diagram diagram = Diagram.CreateDiagramByTypeName("uml-package", targetFolder, targetFolder.GenerateUniqueId());
            diagram.Name = project.Name + " Hierarchy";

            HierarchyNode root = new HierarchyNode(null);
            foreach (Folder folder in project.Folders)
                root.Add(GetNode(folder));

            new HierarchyLayoutBuilder().LayoutHierarchyTopToBottom(root, 40, 40);
            new HierarchyDiagramBuilder
            {
                TargetDiagram = diagram,
                Hierarchy = root,
                BoxType = typeof(UmlPackage),
                RelationshipType = typeof(UmlContainment)
            }.BuildDiagram();
            return diagram;
        }

        private static HierarchyNode GetNode(Folder folder)
        {
            HierarchyNode node = new HierarchyNode(folder.Name) { Tag = folder };
            foreach (Folder nestedFolder in folder.NestedFolders)
                node.Add(GetNode(nestedFolder));
            return node;
        }
    }
}
