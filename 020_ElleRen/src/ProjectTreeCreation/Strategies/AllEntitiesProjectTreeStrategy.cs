/*
 * Builds a flat tree: one project node, with every element that GetElements returns placed
 * directly under it and no folders or diagrams in between. Elements are first put into the order
 * chosen by OrderType, and then each one is kept or dropped by the include flags. UpdateTreeView
 * simply refills, so every call clears and rebuilds the whole tree.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using GarreTix.Controls.FastTree;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Mockup;
using ElleRen.Core.DiagramItems.Uml;
using System.Linq;

namespace ElleRen.ProjectTreeCreation.Strategies
{
	class AllEntitiesProjectTreeStrategy : IProjectTreeStrategy
	{

		private bool includingDiagrams = true;
		private bool includingResourceItems = true;
		private bool includingGroups = true;
		private bool includingEntities = true;
		private bool includingRelations = true;
		private bool includingComments = true;

		public FastTree TreeView { get; private set; }

		public ProjectTreeOrderType OrderType { get; set; }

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

		public bool IncludingResourceItems
		{
			get
			{
				return includingResourceItems;
			}

			set
			{
				includingResourceItems = value;
			}
		}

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

		public AllEntitiesProjectTreeStrategy(FastTree treeView)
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
				TreeView.AddNode(projectNode);

				// Sorting happens before the include test, so the shown elements appear in the
				// sorted order of the full list.
				IList<IModelElement> allElements = this.SortElements(project.GetElements(true, true, true, null));

				for (int i = 0; i < allElements.Count; i++)
				{
					IModelElement element = allElements[i];

					// An element is shown if any of the four tests holds. The entity test excludes
					// relations, element groups and comments, so with IncludingEntities on and
					// IncludingComments off a UmlComment stays hidden. With IncludingComments on,
					// both comments and comment connectors are shown even when IncludingEntities
					// is off.
					if ((this.includingEntities &&
						(element is IAbstractRelation == false)
						&& (element is ElementGroup == false)
						&& (element is UmlComment == false))
						|| (this.includingRelations && (element is IAbstractRelation))
						|| (this.includingGroups && (element is AbstractElementGroup))
						|| (this.includingComments && ((element is UmlComment) || (element is UmlCommentConnector))))
					{
						FastTreeNode elementNode = new FastTreeNode(element.GetDescribedName());
						elementNode.Tag = element;
						// The runtime class name doubles as the image key, so the icon is looked
						// up by element class.
						elementNode.ImageKey = element.GetType().Name;
						projectNode.AddNode(elementNode);
					}
				}
			}
		}

		/// <summary>
		/// CustomOrder keeps the order that GetElements produced, and so does any OrderType value
		/// not listed here. The other cases sort by a single key with LINQ OrderBy, which is
		/// stable, so elements with equal keys keep their original relative order.
		/// </summary>
		private IList<IModelElement> SortElements(IEnumerable<IModelElement> elements)
		{
			switch (this.OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					{
						return new List<IModelElement>(elements);
					}

				case ProjectTreeOrderType.ByName:
					{
						return new List<IModelElement>(elements.OrderBy(x => x.Name));
					}

				case ProjectTreeOrderType.ByType:
					{
						return new List<IModelElement>(elements.OrderBy(x => x.TypeName));
					}

				case ProjectTreeOrderType.ByCreationDate:
					{
						return new List<IModelElement>(elements.OrderBy(x => x.CreationDate));
					}
			}

			return new List<IModelElement>(elements);
		}

		public void UpdateTreeView(Project project)
		{
			FillTreeView(project);
		}
	}
}
