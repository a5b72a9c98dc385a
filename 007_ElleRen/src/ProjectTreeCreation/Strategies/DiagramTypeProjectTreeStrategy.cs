/*
 * Groups a project's diagrams by diagram type under a project root node. Each diagram goes into
 * the bucket of its exact runtime type when that type is registered in DiagramTypes.DiagramNames,
 * otherwise into an Others bucket. Only non-empty buckets become type nodes, and each bucket's
 * diagrams are sorted by the chosen order before being added as leaves. Updates rebuild the whole
 * tree.
 */
using GarreTix.Controls.FastTree;
using ElleRen.Core.Diagrams;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;
using DiagramType = ElleRen.Core.Projecting.DiagramType;

namespace ElleRen.ProjectTreeCreation.Strategies
{
    public class DiagramTypeProjectTreeStrategy : IProjectTreeStrategy
    {
        /// <summary>
        /// Tree View
        /// </summary>
        public FastTree TreeView { get; private set; }
        public ProjectTreeOrderType OrderType { get; set; }

        public DiagramTypeProjectTreeStrategy(FastTree treeView)
        {
            this.TreeView = treeView;
        }

        public void FillTreeView(Project project)
        {
            TreeView.Clear();

            // fill project
            if (project != null)
            {
                FastTreeNode rootNode = new FastTreeNode(project.Name + " (Project)");
                rootNode.ImageKey = "project";
                rootNode.SelectedImageKey = rootNode.ImageKey;
                TreeView.AddNode(rootNode);

                IList<Diagram> diagrams = project.Diagrams;
                // One bucket per registered type is created up front, so the loop below can test
                // membership by key. Type nodes are later added in the dictionary's enumeration
                // order.
                Dictionary<Type, List<Diagram>> typedDiagrams = new Dictionary<Type, List<Diagram>>();
                List<Diagram> otherDiagrams = new List<Diagram>();
                
                foreach (KeyValuePair<Type, string> kvp in DiagramTypes.DiagramNames)
                {
                    Type type = kvp.Key;
                    typedDiagrams.Add(type, new List<Diagram>());
                }

                foreach (Diagram diagram in diagrams)
                {
                    //Get the type of the diagram
                    Type diagramType = diagram.GetType();
                    if (typedDiagrams.ContainsKey(diagramType))
                        typedDiagrams[diagramType].Add(diagram);
                    else
                        otherDiagrams.Add(diagram);
                }

                foreach (KeyValuePair<Type, List<Diagram>> kvp in typedDiagrams)
                {
                    string diagramTypeName = DiagramTypes.DiagramNames[kvp.Key];
                    List<Diagram> saveDiagrams = typedDiagrams[kvp.Key];
                    if (saveDiagrams.Any())
                    {
                        // The node's Name and image key are the type's short name, so the image
                        // list is looked up by each registered type name. The Tag wraps the
                        // diagram type.
                        FastTreeNode typeNode = new FastTreeNode(diagramTypeName);
                        typeNode.Name = kvp.Key.Name;
                        typeNode.ImageKey = kvp.Key.Name;
                        typeNode.SelectedImageKey = typeNode.ImageKey;
                        typeNode.Tag = new ProjectTreeDiagramType(new DiagramType(kvp.Key));

                        rootNode.AddNode(typeNode);
                        InsertDiagrams(typeNode, saveDiagrams);
                    }
                }

                if (otherDiagrams.Any())
                {
                    // All unregistered types share one Others node, whose Tag wraps a null type
                    // and which uses the generic Diagram image.
                    FastTreeNode typeNode = new FastTreeNode("Others");
                    typeNode.Name = "Others";
                    typeNode.ImageKey = "Diagram";
                    typeNode.SelectedImageKey = typeNode.ImageKey;
                    typeNode.Tag = new ProjectTreeDiagramType(null);

                    rootNode.AddNode(typeNode);
                    InsertDiagrams(typeNode, otherDiagrams);
                }
            }
        }
        
        /// <summary>
        /// Inserts diagrams to node structure
        /// </summary>
        /// <param name="parentNode">Parentnode</param>
        /// <param name="diagrams">diagrams to insert</param>
        private void InsertDiagrams(FastTreeNode parentNode, List<Diagram> diagrams)
        {
            foreach (Diagram diagram in SortDiagrams(diagrams))
            {
                if (diagram != null)
                {
                    InsertDiagram(parentNode, diagram);
                }
            }
        }

        /// <summary>
        /// Vloží diagram do stromové struktury
        /// </summary>
        /// <param name="superNode">Nadřazený uzel</param>
        /// <param name="diagram">Diagram</param>
        private void InsertDiagram(FastTreeNode superNode, Diagram diagram)
        {
            FastTreeNode fnode = null;
            if (fnode == null)
            {
                // The label appends the change-tracking symbol for the diagram's state. The node
                // Name is the diagram's Uid, and the image key is the diagram's runtime type name,
                // which matches the type node images.
                fnode = new FastTreeNode(diagram.Name + ChangeTrackingHelper.ChangeTrackingStateSymbol(diagram));
                fnode.Name = diagram.Uid;
                fnode.ImageKey = diagram.GetType().Name;
                fnode.SelectedImageKey = fnode.ImageKey;
                fnode.Tag = diagram;
                superNode.AddNode(fnode);
            }
        }

        public void UpdateTreeView(Project project)
        {
            FillTreeView(project);
        }

        private List<Diagram> SortDiagrams(IEnumerable<Diagram> diagrams)
        {
            switch (OrderType)
            {
                case ProjectTreeOrderType.CustomOrder:
                    // Custom order sorts by each diagram's stored ProjectTreeOrderIndex.
                    // Creation-date order reads the date from Meta.
                    return diagrams.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
                case ProjectTreeOrderType.ByName:
                    return diagrams.OrderBy(x => x.Name).ToList();
                case ProjectTreeOrderType.ByType:
                    return diagrams.OrderBy(x => x.TypeName).ToList();
                case ProjectTreeOrderType.ByCreationDate:
                    return diagrams.OrderBy(x => x.Meta.CreationDate).ToList();
                default:
                    return new List<Diagram>();
            }
        }
    }
}
