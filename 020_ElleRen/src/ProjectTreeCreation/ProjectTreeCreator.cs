/*
 * Turns a Project into nodes of a FastTree according to a set of switches. FillTreeView picks one
 * tree strategy from Type, copies the include flags and OrderType into it, and lets the strategy
 * build the nodes. The tree's Tag remembers which strategy built the current contents, so asking
 * again for the same view updates the tree rather than rebuilding it. After the strategy runs, the
 * element and diagram filters prune nodes, and then empty diagram and folder nodes can be pruned
 * too. The settings are only read when FillTreeView runs, so they must be set before calling it.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using GarreTix.Controls.FastTree;
using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Mockup;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.ProjectTreeCreation.Strategies;

namespace ElleRen.ProjectTreeCreation
{
	public class ProjectTreeCreator
	{
		private bool includingGroups = true;
		private bool includingEntities = true;
		private bool includingRelations = true;
		private bool includingComments = true;
		/// <summary>
		/// Off by default, unlike the include flags, so empty diagrams and folders stay in the tree
		/// unless this is switched on.
		/// </summary>
		private bool hideEmptyDiagramsAndModels;
		private bool includingDiagrams = true;
		/// <summary>
		/// Called for each model element; a node is removed when it returns false. Null means no
		/// element filtering.
		/// </summary>
		private ModelElementFilter filter;
		private DiagramFilter diagramFilter;
		private ProjectTreeViewType type;
		private ProjectTreeOrderType orderType;

		public FastTree TreeView { get; private set; }

		public bool IncludingGroups
		{
			get
			{
				return includingGroups;
			}

			set
			{
				includingGroups = value;
			}
		}

		public bool IncludingEntities
		{
			get
			{
				return includingEntities;
			}

			set
			{
				includingEntities = value;
			}
		}

		public bool IncludingRelations
		{
			get
			{
				return includingRelations;
			}

			set
			{
				includingRelations = value;
			}
		}

		public bool IncludingComments
		{
			get
			{
				return includingComments;
			}

			set
			{
				includingComments = value;
			}
		}

		public bool HideEmptyDiagramsAndModels
		{
			get
			{
				return this.hideEmptyDiagramsAndModels;
			}

			set
			{
				hideEmptyDiagramsAndModels = value;
			}
		}

		public bool IncludingDiagrams
		{
			get
			{
				return includingDiagrams;
			}

			set
			{
				includingDiagrams = value;
			}
		}

		public ModelElementFilter Filter
		{
			get
			{
				return filter;
			}

			set
			{
				filter = value;
			}
		}

		public DiagramFilter DiagramFilter
		{
			get
			{
				return diagramFilter;
			}

			set
			{
				diagramFilter = value;
			}
		}

		public ProjectTreeViewType Type
		{
			get
			{
				return type;
			}

			set
			{
				type = value;
			}
		}

		public ProjectTreeOrderType OrderType
		{
			get
			{
				return orderType;
			}

			set
			{
				orderType = value;
			}
		}

		public ProjectTreeCreator(FastTree tree)
		{
			TreeView = tree;
		}

		public void FillTreeView(Project project)
		{
			// Layout stays suspended through the whole build and both pruning passes, so the
			// control does not lay out after every node that is added or removed.
			TreeView.SuspendLayout();

			IProjectTreeStrategy strategy = null;

			switch (type)
			{
				case ProjectTreeViewType.Hierarchical:
					strategy = new HierarchicalProjectTreeStrategy(TreeView)
					{
						IncludingEntities = this.includingEntities,
						IncludingRelations = this.includingRelations,
						IncludingGroups = this.includingGroups,
						IncludingComments = this.includingComments,
						IncludingDiagrams = this.includingDiagrams,
					};

					break;

				// This view takes no group or diagram switches, so IncludingGroups and
				// IncludingDiagrams do not affect it.
				case ProjectTreeViewType.HierarchicalModel:
					strategy = new HierarchicalModelProjectTreeStrategy(TreeView)
					{
						IncludingEntities = this.includingEntities,
						IncludingRelations = this.includingRelations,
						IncludingComments = this.includingComments,
					};

					break;

				case ProjectTreeViewType.AllEntities:
					strategy = new AllEntitiesProjectTreeStrategy(TreeView)
					{
						IncludingEntities = this.includingEntities,
						IncludingRelations = this.includingRelations,
						IncludingGroups = this.includingGroups,
						IncludingComments = this.includingComments,
						IncludingDiagrams = this.includingDiagrams,
					};

					break;

				// The diagram-type view takes none of the include flags; only OrderType reaches
				// it.
				case ProjectTreeViewType.DiagramTypes:
					strategy = new DiagramTypeProjectTreeStrategy(TreeView);
					break;
			}

			strategy.OrderType = this.orderType;

			// Tag holds the full type name of the strategy that last filled this tree. On the
			// first call Tag does not match, so the tree is filled from scratch and Tag is set. A
			// later call with the same view type goes through UpdateTreeView instead.
			if (strategy.GetType().FullName.Equals(TreeView.Tag))
			{
				strategy.UpdateTreeView(project);
			}
			else
			{
				TreeView.Tag = strategy.GetType().FullName;
				strategy.FillTreeView(project);
			}

			// Filtering runs before empty nodes are hidden, so a diagram or folder whose children
			// were all filtered out is also removed in the next step.
			if (filter != null || diagramFilter != null)
			{
				foreach (FastTreeNode node in TreeView.Nodes)
				{
					ApplyFilter(node);
				}
			}

			if (hideEmptyDiagramsAndModels)
			{
				foreach (FastTreeNode node in TreeView.Nodes)
				{
					this.RemoveEmptyDiagramsAndModels(node);
				}
			}

			TreeView.ResumeLayout();
		}

		/// <summary>
		/// Only children of the given node can be removed, so the root nodes passed in from
		/// FillTreeView always stay. Children are walked through a copied list because RemoveNode
		/// changes the collection. Each child is pruned before its own emptiness is tested, so a
		/// folder holding only empty diagrams loses them first and is then removed itself.
		/// </summary>
		private void RemoveEmptyDiagramsAndModels(FastTreeNode parentNode)
		{
			foreach (FastTreeNode node in new List<FastTreeNode>(parentNode.Nodes))
			{
				this.RemoveEmptyDiagramsAndModels(node);

				if (node.Tag is Diagram || node.Tag is Folder)
				{
					if (node.Nodes.Count == 0)
					{
						node.Parent.RemoveNode(node);
					}
				}
			}
		}

		/// <summary>
		/// Tests one node against the filters and then recurses into a copy of its children.
		/// Elements are passed to filter directly, diagram elements are judged by their
		/// ModelElement, and diagrams use diagramFilter. Nodes with any other tag, such as folders,
		/// are not removed by this method.
		/// </summary>
		private void ApplyFilter(FastTreeNode node)
		{
			if (node.Tag is IModelElement)
			{
				IModelElement element = (IModelElement)node.Tag;

				if (this.filter != null)
				{
					if (this.filter(element) == false)
					{
						node.Parent.RemoveNode(node);
					}
				}
			}
			else if (node.Tag is IConcreteDiagramElement)
			{
				IModelElement modelElement =
					((IConcreteDiagramElement)node.Tag).ModelElement;

				if (this.filter != null)
				{
					if (this.filter(modelElement) == false)
					{
						node.Parent.RemoveNode(node);
					}
				}
			}
			else if (node.Tag is Diagram)
			{
				Diagram diagram = (Diagram)node.Tag;

				if (this.diagramFilter != null)
				{
					if (this.diagramFilter(diagram) == false)
					{
						node.Parent.RemoveNode(node);
					}
				}
			}

			foreach (FastTreeNode childNode in new List<FastTreeNode>(node.Nodes))
			{
				this.ApplyFilter(childNode);
			}
		}
	}
}
