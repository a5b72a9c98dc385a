/*
 * Builds a tree that groups a project's diagrams by diagram class. Under one project node it
 * places a node for each entry in DiagramTypes.DiagramNames, and under each of those the diagrams
 * of exactly that runtime type, ordered by OrderType. A type node is created even when no diagram
 * has that type. UpdateTreeView simply refills, so each call clears and rebuilds everything.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using GarreTix.Controls.FastTree;
using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Mockup;
using ElleRen.Core.DiagramItems.Uml;
using System.Linq;

namespace ElleRen.ProjectTreeCreation.Strategies
{
	public class DiagramTypeProjectTreeStrategy : IProjectTreeStrategy
	{
		public FastTree TreeView { get; private set; }
		public ProjectTreeOrderType OrderType { get; set; }

		public DiagramTypeProjectTreeStrategy(FastTree treeView)
		{
			TreeView = treeView;
		}

		public void FillTreeView(Project project)
		{
			TreeView.Clear();
			if (project != null)
			{
				FastTreeNode projectNode = new FastTreeNode(project.Name + " (Project)");
				projectNode.ImageKey = "project";
				projectNode.SelectedImageKey = projectNode.ImageKey;
				TreeView.AddNode(projectNode);

				var allElements = project.Diagrams;
				// Seeded with an empty list for each known type before any diagram is added, so
				// every type node exists whatever the project contains.
				var diagramSubNodes = new Dictionary<Type, List<Diagram>>();

				foreach (var pair in DiagramTypes.DiagramNames)
				{
					var type = pair.Key;
					diagramSubNodes.Add(type, new List<Diagram>());
				}

				foreach (Diagram diagram in allElements)
				{
					// Every diagram's runtime type must be a key of DiagramTypes.DiagramNames. A
					// subclass is not matched to its base entry, and an unlisted type makes the
					// indexer throw KeyNotFoundException.
					diagramSubNodes[diagram.GetType()].Add(diagram);
				}

				foreach (var pair in diagramSubNodes)
				{
					FastTreeNode typeNode = new FastTreeNode(
						DiagramTypes.DiagramNames[pair.Key]);
					// The type node is named by the class name and tagged with a
					// ProjectTreeDiagramType, while its visible text is the display name from
					// DiagramNames.
					typeNode.Name = pair.Key.Name;
					typeNode.ImageKey = pair.Key.Name;
					typeNode.SelectedImageKey = typeNode.ImageKey;
					typeNode.Tag = new ProjectTreeDiagramType(new DiagramType(pair.Key));
					projectNode.AddNode(typeNode);

					this.InsertDiagrams(typeNode, pair.Value);
				}
			}
		}

		private void InsertDiagrams(
			FastTreeNode parentNode, List<Diagram> diagrams)
		{
			foreach (Diagram diagram in SortDiagrams(diagrams))
			{
				if (diagram != null)
				{
					this.InsertDiagram(parentNode, diagram);
				}
			}
		}

		private void InsertDiagram(FastTreeNode superNode, Diagram diagram)
		{
			FastTreeNode diagramNode = null;

			if (diagramNode == null)
			{
				diagramNode = new FastTreeNode(diagram.Name);
				// Diagram nodes are named by the diagram's Uid, not by its display name.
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

		/// <summary>
		/// CustomOrder sorts by each diagram's ProjectTreeOrderIndex, and the other cases sort by
		/// name, type name or Meta.CreationDate. OrderBy is stable, so diagrams with equal keys
		/// keep the project's order.
		/// </summary>
		private List<Diagram> SortDiagrams(IEnumerable<ElleRen.Core.Projecting.Diagram> diagrams)
		{
			switch (this.OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					{
						return new List<Diagram>(diagrams.OrderBy(x => x.ProjectTreeOrderIndex));
					}

				case ProjectTreeOrderType.ByName:
					{
						return new List<Diagram>(diagrams.OrderBy(x => x.Name));
					}

				case ProjectTreeOrderType.ByType:
					{
						return new List<Diagram>(diagrams.OrderBy(x => x.TypeName));
					}

				case ProjectTreeOrderType.ByCreationDate:
					{
						return new List<Diagram>(diagrams.OrderBy(x => x.Meta.CreationDate));
					}
			}

			return new List<Diagram>();
		}
	}
}
