/*
 * Builds the sidebar project tree as FastTree nodes: a project root, then its folders with nested
 * folders and diagrams, then model elements with their associated diagrams and owned items.
 * FillTreeView is the entry point; it clears the control and walks the project through the Insert
 * methods, each of which builds a node and recurses. Every child list is first put in order by a
 * Sort method chosen by OrderType, and the Including flags decide which kinds of elements are
 * shown. Each branch of the recursion carries its own copy of a nesting path, so an item met again
 * on that path is added as a leaf instead of looping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Controls.FastTree;
using System.Collections;
using ElleRen.Core.Projecting;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems;
using ElleRen.Core;
using ElleRen.Core.ChangeTracking;

namespace ElleRen.ProjectTreeCreation.Strategies
{
	class HierarchicalModelProjectTreeStrategy : IProjectTreeStrategy
	{
		/// <summary>
		/// Target control, set once in the constructor; every Fill call clears it and rebuilds it.
		/// </summary>
		public GarreTix.Controls.FastTree.FastTree TreeView { get; private set; }
		/// <summary>
		/// Read by every Sort method on each fill, so a change shows only after the tree is filled
		/// again.
		/// </summary>
		public ProjectTreeOrderType OrderType { get; set; }

		/// <summary>
		/// Entity, relation and comment filters default to true and are applied per element in
		/// InsertModelElement.
		/// </summary>
		private bool includingEntities = true;
		public bool IncludingEntities
		{
			get { return includingEntities; }
			set { includingEntities = value; }
		}

		private bool includingRelations = true;
		public bool IncludingRelations
		{
			get { return includingRelations; }
			set { includingRelations = value; }
		}

		private bool includingComments = true;
		public bool IncludingComments
		{
			get { return includingComments; }
			set { includingComments = value; }
		}

		/// <summary>
		/// When false, elements get no children: no detail, associated diagrams or owned items are
		/// inserted.
		/// </summary>
		private bool includingElementDetails = true;
		public bool IncludingElementDetails
		{
			get { return includingElementDetails; }
			set { includingElementDetails = value; }
		}

		/// <summary>
		/// Type labels are read once here, so a language change after construction is not reflected
		/// in node text.
		/// </summary>
		public HierarchicalModelProjectTreeStrategy(GarreTix.Controls.FastTree.FastTree treeView)
		{
			this.TreeView = treeView;

			LoadLocalization();
		}

		/// <summary>
		/// Fetches the label texts appended in parentheses after item names, e.g. "Main (Folder)".
		/// </summary>
		private void LoadLocalization()
		{
			GarreTix.Localization.SpecializedLocalizer sl =
				GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer("Sidebars", "ProjectTree");

			projectTypeString = sl.Get("Project", true);
			documentTypeString = sl.Get("Document", true);
			templateTypeString = sl.Get("Template", true);
			folderTypeString = sl.Get("Folder", true);
			diagramTypeString = sl.Get("Diagram", true);
			resourceItemTypeString = sl.Get("ResourceItem", true);
		}

		private string projectTypeString;
		private string templatesString;
		private string documentTypeString;
		private string templateTypeString;
		private string folderTypeString;
		private string resourceItemTypeString;

		private string documentsString;
		private string diagramTypeString;

		/// <summary>
		/// Fills the Project Tree with the project's structure.
		/// </summary>
		public void FillTreeView(Project project)
		{
			// Runs even for a null project, leaving an empty tree once UpdateContent runs.
			TreeView.Clear();
			if (project != null)
			{
				FastTreeNode projectNode = new FastTreeNode(project.Name + " (" + projectTypeString + ")");
				projectNode.Name = project.Name;
				// The root's Tag is the string "Project" rather than the project object, unlike
				// every other node, whose Tag holds its item.
				projectNode.Tag = "Project";
				projectNode.ImageKey = "project";
				projectNode.SelectedImageKey = projectNode.ImageKey;
				TreeView.AddNode(projectNode);

				// Folders come before the project's root elements; each starts with an empty
				// nesting path.
				List<Folder> folders = SortFolders(project.Folders);
				for (int i = 0; i < folders.Count; i++)
				{
					InsertFolder(projectNode, folders[i], new List<IProjectItem>());
				}

				IList<IModelElement> elements = SortElements(project.Elements);
				for (int i = 0; i < elements.Count; i++)
				{
					IModelElement element = elements[i];
					InsertModelElement(projectNode, 0, element, new List<IProjectItem>());
				}
			}

			// Called after all nodes are added, so the control is refreshed once per fill.
			TreeView.UpdateContent();
		}


		/// <summary>
		/// Sorts a list of SimDocuments.
		/// </summary>
		private List<SimDocument> SortDocuments(List<SimDocument> templates)
		{
			// CustomOrder returns the same list instance; other cases build a new list, and ByType
			// keeps the input order.
			switch (OrderType)
			{
				case ProjectTreeOrderType.CustomOrder: return templates;
				case ProjectTreeOrderType.ByName: return templates.OrderBy(x => x.Name).ToList();
				case ProjectTreeOrderType.ByType: return templates.ToList();
				case ProjectTreeOrderType.ByCreationDate: return templates.OrderBy(x => x.Meta.CreationDate).ToList();
				default: return new List<SimDocument>();
			}
		}

		/// <summary>
		/// Sorts a list of ElleRen.Core.Projecting.Folder objects.
		/// </summary>
		private List<Folder> SortFolders(IEnumerable<Folder> folders)
		{
			switch (OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					// Custom order uses the index stored on each folder, so a user's drag order
					// survives refills.
					return folders.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
				case ProjectTreeOrderType.ByName:
					return folders.OrderBy(x => x.Name).ToList();
				case ProjectTreeOrderType.ByType:
					return folders.ToList();
				case ProjectTreeOrderType.ByCreationDate:
					return folders.OrderBy(x => x.Meta.CreationDate).ToList();
				// Any OrderType value not listed above yields an empty list, so no folders would
				// be shown.
				default: return new List<Folder>();
			}
		}

		/// <summary>
		/// Creates a node that describes a SimDocument and places it in the Project Tree, within the parent node.
		/// </summary>
		private void InsertDocument(FastTreeNode parentNode, SimDocument simDocument)
		{
			FastTreeNode documentNode = new FastTreeNode(simDocument.Name + " (" + documentTypeString + ")");
			documentNode.Name = simDocument.Name;
			documentNode.ImageKey = "projectDocument";
			documentNode.SelectedImageKey = documentNode.ImageKey;
			documentNode.Tag = simDocument;
			parentNode.AddNode(documentNode);
		}

		/// <summary>
		/// Creates a node that describes a SimDocument and places it in the Project Tree, within the parent node.
		/// </summary>
		private void InsertTemplate(FastTreeNode parentNode, SimDocument simDocument)
		{
			FastTreeNode templateNode = new FastTreeNode(simDocument.Name + " (" + templateTypeString + ")");
			templateNode.Name = simDocument.Name;
			templateNode.ImageKey = "template";
			templateNode.SelectedImageKey = templateNode.ImageKey;
			templateNode.Tag = simDocument;
			parentNode.AddNode(templateNode);
		}

		/// <summary>
		/// Creates a node that describes a ResourceItem and places it in the Project Tree, within the parent node.
		/// </summary>
		private void InsertResourceItem(FastTreeNode parentNode, ResourceItem resourceItem)
		{
			// The change-tracking symbol follows the label, so node text changes with the item's
			// tracking state.
			FastTreeNode resourceItemNode = new FastTreeNode(resourceItem.Name + " (" + resourceItemTypeString + ") " + 
				ChangeTrackingHelper.ChangeTrackingStateSymbol((IChangeTrackingPrincipal)resourceItem));
			resourceItemNode.Name = resourceItem.Name;
			resourceItemNode.ImageKey = "resourceItem";
			resourceItemNode.SelectedImageKey = resourceItemNode.ImageKey;
			resourceItemNode.Tag = resourceItem;
			parentNode.AddNode(resourceItemNode);
		}

		/// <summary>
		/// Creates a node that describes a Folder and places it in the Project Tree, within the parent node.
		/// </summary>
		private void InsertFolder(FastTreeNode parentNode, Folder folder, List<IProjectItem> nestingPath)
		{
			FastTreeNode folderNode = new FastTreeNode(folder.Name + " (" + folderTypeString + ") " +
				ChangeTrackingHelper.ChangeTrackingStateSymbol((IChangeTrackingPrincipal)folder));
			// Folders, diagrams and elements are named by Uid, whereas the project, documents and
			// resource items are named by Name.
			folderNode.Name = folder.Uid;
			folderNode.ImageKey = "model";
			folderNode.SelectedImageKey = folderNode.ImageKey;
			folderNode.Tag = folder;
			// Restores the expanded state saved on the folder.
			folderNode.IsExpanded = folder.ProjectTreeExpanded;
			parentNode.AddNode(folderNode);

			// Nested folders are sorted separately from diagrams and then joined, so all folders
			// come before all diagrams; Union also drops any item present in both lists.
			foreach (IOrderableItem item in SortOrderableItems(folder.NestedFolders).Union(SortOrderableItems(folder.Diagrams)).ToList())
			{
				if (item is Diagram)
					InsertDiagram(folderNode, (Diagram)item, 0, null, false, new List<IProjectItem>(nestingPath));
				else if (item is Folder)
					InsertFolder(folderNode, (Folder)item, new List<IProjectItem>(nestingPath));
				else if (item is ResourceItem)
					InsertResourceItem(folderNode, (ResourceItem)item);
				else if (item is SimDocument)
					InsertDocument(folderNode, (SimDocument)item);
			}

			// Each element starts a new, empty nesting path rather than inheriting the folder's
			// path.
			IList<IModelElement> elements = SortElements(folder.Elements);
			for (int i = 0; i < elements.Count; i++)
			{
				IModelElement element = elements[i];
				InsertModelElement(parentNode, 0, element, new List<IProjectItem>());
			}
		}

		/// <summary>
		/// Sorts a list of IOrderableItem derived objects.
		/// </summary>
		private List<IOrderableItem> SortOrderableItems(IEnumerable<IOrderableItem> items)
		{
			switch (OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					return items.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
				case ProjectTreeOrderType.ByName:
					return items.OrderBy(x => ((INamedItem)x).Name).ToList();
				case ProjectTreeOrderType.ByType:
					return items.OrderBy(x => ((IIdentifiableProjectItem)x).TypeName).ToList();
				case ProjectTreeOrderType.ByCreationDate:
					return items.OrderBy(x => x.CreationDate).ToList();
				// Unlike the other Sort methods, an unlisted OrderType keeps the items in their
				// given order.
				default: return items.ToList();
			}
		}

		/// <summary>
		/// Sorts a list of ResourceItem objects.
		/// </summary>
		private List<ResourceItem> SortItems(IEnumerable<ResourceItem> items)
		{
			// Only CustomOrder and ByName are handled here; any other order type gives an empty
			// list.
			switch (OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					return items.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
				case ProjectTreeOrderType.ByName:
					return items.OrderBy(x => x.Name).ToList();
				default: return new List<ResourceItem>();
			}
		}

		/// <summary>
		/// Sorts a list of ElleRen.Core.Projecting.Diagram objects.
		/// </summary>
		private List<Diagram> SortDiagrams(IEnumerable<Diagram> diagrams)
		{
			switch (OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					return diagrams.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
				case ProjectTreeOrderType.ByName:
					return diagrams.OrderBy(x => x.Name).ToList();
				case ProjectTreeOrderType.ByType:
					return diagrams.OrderBy(x => x.TypeName).ToList();
				case ProjectTreeOrderType.ByCreationDate:
					return diagrams.OrderBy(x => x.Meta.CreationDate).ToList();
				default: return new List<Diagram>();
			}
		}

		/// <summary>
		/// Creates a node that describes a Diagram and places it in the Project Tree, within the super node.
		/// </summary>
		private void InsertDiagram(FastTreeNode superNode, Diagram diagram, int level, IProjectItem parentItem, bool isAssociatedDiagram, List<IProjectItem> nestingPath)
		{
			// A null diagram adds no node, so callers can pass entries from AssociatedDiagrams
			// without checking them.
			if (diagram == null)
				return;

			FastTreeNode nestedDiagramNode = new FastTreeNode(diagram.Name + " (" + diagramTypeString + ") " +
				ChangeTrackingHelper.ChangeTrackingStateSymbol((IChangeTrackingPrincipal)diagram));
			nestedDiagramNode.Name = diagram.Uid;
			// The image key is the runtime class name, so each diagram type needs a matching image
			// in the tree's image list.
			nestedDiagramNode.ImageKey = diagram.GetType().Name;
			nestedDiagramNode.SelectedImageKey = nestedDiagramNode.ImageKey;
			nestedDiagramNode.IsExpanded = diagram.ProjectTreeExpanded;

			IProjectItem item;
			// A diagram reached through an element is wrapped with that element, so the Tag
			// records which owner it was opened from.
			if (parentItem != null)
				item = new NestedDiagram(diagram, parentItem);
			else
				item = diagram;
			nestedDiagramNode.Tag = item;

			superNode.AddNode(nestedDiagramNode);

			// The node is already added before this check, so a repeated item shows once more as a
			// leaf; e.g. element A owning B owning A gives A, B, A with the last A empty.
			if (nestingPath.Contains(item))
				// Don't allow infinite loop. Cancel out of method if a loop is detected.
				return;

			nestingPath.Add(item);

			// Associated diagrams are listed without their elements, which keeps element trees
			// from being repeated under each owner.
			if (!isAssociatedDiagram)
			{
				IList<IModelElement> elements = SortElements(diagram.Elements);
				for (int i = 0; i < elements.Count; i++)
				{
					IModelElement element = elements[i];
					InsertModelElement(nestedDiagramNode, level, element, new List<IProjectItem>(nestingPath));
				}
			}
		}

		/// <summary>
		/// Sorts a list of IModelElement objects.
		/// </summary>
		private IList<IModelElement> SortElements(IEnumerable<IModelElement> elements)
		{
			// CustomOrder has no case here and, like any other unlisted value, falls through to
			// the name sort below.
			switch (OrderType)
			{
				case ProjectTreeOrderType.ByName: return elements.OrderBy(x => ((INamedItem)x).Name).ToList();
				case ProjectTreeOrderType.ByType: return elements.OrderBy(x => ((IIdentifiableProjectItem)x).TypeName).ToList();
				case ProjectTreeOrderType.ByCreationDate: return elements.OrderBy(x => x.CreationDate).ToList();
			}
			return elements.OrderBy(x => ((INamedItem)x).Name).ToList();
		}

		/// <summary>
		/// Creates a node that describes an IModelElement and places it in the Project Tree, within the parent node.
		/// </summary>
		private void InsertModelElement(FastTreeNode parentNode, int level, IModelElement element, List<IProjectItem> nestingPath)
		{
			// && binds tighter than ||, so an element passes if it is an entity (neither relation
			// nor UmlComment) with entities on, a relation with relations on, or a UmlComment or
			// UmlCommentConnector with comments on. A filtered-out element also hides all its
			// owned items.
			if ((includingEntities && !(element is IAbstractRelation) && !(element is UmlComment)) ||
				(includingRelations && element is IAbstractRelation ||
				includingComments && (element is UmlComment || element is UmlCommentConnector)))
			{
				FastTreeNode elementNode = new FastTreeNode(element.GetDescribedName());
				elementNode.Name = ((IIdentifiable)element).Uid;
				elementNode.Tag = element;
				// Type-specific image, with AlternativeImageKey giving a generic relationship or
				// element image.
				elementNode.ImageKey = element.GetType().Name;
				elementNode.SelectedImageKey = elementNode.ImageKey;
				if (element is IAbstractRelation)
				{
					elementNode.AlternativeImageKey = "Relationship";
				}
				else
				{
					elementNode.AlternativeImageKey = "Element";
				}

				parentNode.AddNode(elementNode);

				// The element is cast to IProjectItem for the path; the cast throws if an element
				// does not implement it.
				if (nestingPath.Contains((IProjectItem)element))
					// Don't allow infinite loop. Cancel out of method if a loop is detected.
					return;

				nestingPath.Add((IProjectItem)element);

				// Associated diagrams and owned items each get a copy of the path, so siblings do
				// not block each other and only an ancestor stops recursion.
				if (includingElementDetails)
				{
					InsertElementDetail(elementNode, element);

					foreach (Diagram diagram in element.AssociatedDiagrams)
						InsertDiagram(elementNode, diagram, level + 1, element, true, new List<IProjectItem>(nestingPath));

					foreach (IModelElement ownedItem in element.OwnedItems)
						InsertModelElement(elementNode, level + 1, ownedItem, new List<IProjectItem>(nestingPath));
				}
			}
		}

		private void InsertElementDetail(FastTreeNode curNode, IModelElement item)
		{
			if (item is UmlClass)
				InsertUmlClass(curNode, (UmlClass)item);
		}

		private void InsertUmlClass(FastTreeNode parentNode, UmlClass umlClass)
		{
		}

		/// <summary>
		/// Updates the Project Tree with information from the new project.
		/// </summary>
		public void UpdateTreeView(Project project)
		{
			// Updating does a full rebuild; it does not merge with the existing nodes.
			FillTreeView(project);
		}
	}
}
