/*
 * Fills a FastTree with one project node. Under it sits a node for each diagram type in
 * DiagramTypes.DiagramNames, and under each type node go the project's diagrams of that exact
 * type. FillTreeView always clears the tree first, so a null project leaves it empty.
 * UpdateTreeView rebuilds everything rather than patching nodes. Type nodes are tagged with a
 * ProjectTreeDiagramType and diagram nodes with the Diagram itself. Image keys come from the
 * type's Name, so the tree's image list needs keys matching the diagram class names.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElleRen.Core.Projecting;
using ElleRen.Controls.FastTree;
using ElleRen.Core.Diagrams;


namespace ElleRen.FormLayoutCreators.Strategies
{
    public class DiagramTypeProjectTreeStrategy : IProjectTreeStrategy
    {
        public FastTree TreeView { get; private set; }
        public ProjectTreeOrderType OrderType { get; set; }

        public DiagramTypeProjectTreeStrategy(FastTree treeView)
        {
            TreeView = treeView;
        }

        #region IProjectTreeStrategy Members
        public void FillTreeView(Project project)
        {
            TreeView.Clear();

            if (project != null)
            {
                FastTreeNode projectNode = new FastTreeNode(project.Name + " (Project)");
                projectNode.ImageKey = "project";
                projectNode.SelectedImageKey = projectNode.ImageKey;

                TreeView.AddNode(projectNode);

                ReadOnlyCollection<Diagram> diagrams = project.Diagrams;

                Dictionary<Type, List<Diagram>> diagramsByType = new Dictionary<Type, List<Diagram>>();

                //form a list of diagrams by type
                foreach (Type diagramType in DiagramTypes.DiagramNames.Keys)
                {
                    // Every registered type gets a list up front, so types with no diagrams still
                    // appear as empty nodes.
                    diagramsByType.Add(diagramType, new List<Diagram>());
                }

                foreach (Diagram diagram in diagrams)
                {
                    // Lookup is by exact runtime type: a diagram whose class is not a key in
                    // DiagramNames makes the indexer throw KeyNotFoundException instead of being
                    // grouped under a base type.
                    diagramsByType[diagram.GetType()].Add(diagram);
                }

                //create the tree
                foreach (KeyValuePair<Type, List<Diagram>> pairs in diagramsByType)
                {
                    string text = DiagramTypes.DiagramNames[pairs.Key];

                    FastTreeNode diagramsNode = new FastTreeNode(text);
                    diagramsNode.Name = pairs.Key.Name;
                    diagramsNode.ImageKey = pairs.Key.Name;
                    diagramsNode.SelectedImageKey = diagramsNode.ImageKey;
                    diagramsNode.Tag = new ProjectTreeDiagramType(new DiagramType(pairs.Key));

                    projectNode.AddNode(diagramsNode);

                    InsertDiagrams(diagramsNode, diagramsByType[pairs.Key]);
                }
            }
        }

        private void InsertDiagrams(FastTreeNode parentNode, List<Diagram> diagrams)
        {
            foreach (Diagram diagram in diagrams)
            {
                // Null entries in the project's diagram list are skipped.
                if (diagram != null)
                {
                    InsertDiagram(parentNode, diagram);
                }
            }
        }

        private void InsertDiagram(FastTreeNode superNode, Diagram diagram)
        {
            FastTreeNode diagramNode = null;

            if (diagramNode == null)
            {
                diagramNode = new FastTreeNode(diagram.Name);
                // The node name is the diagram's Uid, so diagrams with the same display name
                // remain distinct.
                diagramNode.Name = diagram.Uid;
                diagramNode.ImageKey = diagram.GetType().Name;
                diagramNode.SelectedImageKey = diagramNode.ImageKey;
                diagramNode.Tag = diagram;   
                
                superNode.AddNode(diagramNode);
            }
        }

        public void UpdateTreeView(Project project)
        {
            FillTreeView(project);
        }
        #endregion
    }
}
