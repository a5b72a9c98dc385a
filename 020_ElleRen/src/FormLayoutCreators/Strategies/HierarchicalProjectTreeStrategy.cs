/*
 * Builds a navigable project tree in a FastTree control. The tree holds a root project node, then
 * the models with their diagrams, sub-models and resource items, then optional folders for
 * documents and templates. FillTreeView clears the tree, adds nodes top-down and calls
 * UpdateContent once at the end. At every level, child lists pass through a sort helper chosen by
 * OrderType. Diagram elements recurse through grouped items, owned model elements and associated
 * diagrams, and a level counter limits how deep diagrams are expanded. Localized type labels are
 * loaded once in the constructor and appended to each node's text.
 */
using System.Collections.Generic;
using ElleRen.Controls.FastTree;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Localization;
using System.Linq;

namespace ElleRen.FormLayoutCreators.Strategies
{
	internal class HierarchicalProjectTreeStrategy : IProjectTreeStrategy
	{
		/// <summary>
		/// Localized suffixes filled by LoadLocalization; node labels take the form "Name
		/// (Suffix)".
		/// </summary>
		string projectTypeString;
		string templatesString;
		string documentTypeString;
		string templateTypeString;
		string modelTypeString;
		string resourceItemTypeString;
		string documentsString;
		string diagramTypeString;
		public FastTree TreeView { get; private set; }
		/// <summary>
		/// Chooses the ordering every sort helper applies; a change only shows after the next
		/// FillTreeView or UpdateTreeView.
		/// </summary>
		public ProjectTreeOrderType OrderType { get; set; }
		bool includingDiagrams = true;
		public bool IncludingDiagrams
		{
			get => includingDiagrams;
			set => includingDiagrams = value;
		}
		bool includingResourceItems = true;
		public bool IncludingResourceItems
		{
			get => includingResourceItems;
			set => includingResourceItems = value;
		}
		bool includingGroups = true;
		public bool IncludingGroups
		{
			get => includingGroups;
			set => includingGroups = value;
		}
		bool includingEntities = true;
		public bool IncludingEntities
		{
			get => includingEntities;
			set => includingEntities = value;
		}
		bool includingRelations = true;
		public bool IncludingRelations
		{
			get => includingRelations;
			set => includingRelations = value;
		}
		bool includingComments = true;
		public bool IncludingComments
		{
			get => includingComments;
			set => includingComments = value;
		}
		/// <summary>
		/// When true, InsertElementDetail runs for each element node that is added.
		/// </summary>
		bool includingElementDetails = true;
		public bool IncludingElementDetails
		{
			get => includingElementDetails;
			set => includingElementDetails = value;
		}
		public HierarchicalProjectTreeStrategy(FastTree treeView)
		{
			TreeView = treeView;
			// The label strings must be loaded before any fill, because every node text
			// concatenates one of them.
			LoadLocalization();
		}
		private void LoadLocalization()
		{
			// Keys are resolved under the Sidebars / ProjectTree section of the localization data.
			var localizer = Localizer.Instance.GetSpecializedLocalizer("Sidebars", "ProjectTree");
			projectTypeString = localizer.Get("Project");
			documentsString = localizer.Get("Documents");
			templatesString = localizer.Get("Templates");
			documentTypeString = localizer.Get("Document");
			templateTypeString = localizer.Get("Template");
			modelTypeString = localizer.Get("Model");
			diagramTypeString = localizer.Get("Diagram");
			resourceItemTypeString = localizer.Get("ResourceItem");
		}
		public void FillTreeView(Project project)
		{
			// Clearing first makes each call a full rebuild; with a null project the tree is left
			// empty but is still refreshed below.
			TreeView.Clear();
			if (project != null)
			{
				FastTreeNode projectNode;
                projectNode = new FastTreeNode(project.Name + " (" + projectTypeString + ")");
                projectNode.Name = project.Name;
                // The root's Tag is the string "Project", not the object, whereas every other item
                // node carries its item as Tag.
                projectNode.Tag = "Project";
                projectNode.ImageKey = "project";
                projectNode.SelectedImageKey = projectNode.ImageKey;
                TreeView.AddNode(projectNode);
				// Models are added straight under the project node before the folder nodes, so the
				// documents and templates folders follow all models.
				var models = SortModels(project.Models);

				for (int i = 0; i < models.Count; ++i)
					this.InsertModel(projectNode, models[i]);

				// A folder node is only created when the list has entries, so an empty or null
				// list adds no folder.
				if (project.Documents != null && project.Documents.Count > 0)
				{
					var prjDocsNode = new FastTreeNode("(" + documentsString + ")");
					prjDocsNode.ImageKey = "projectDocuments";
					// The folder's selected image is the project's image key, not its own.
					prjDocsNode.SelectedImageKey = projectNode.ImageKey;
					projectNode.AddNode(prjDocsNode);
					var documents = SortDocuments(project.Documents);
					for (int i = 0; i < documents.Count; ++i)
						this.InsertDocument(prjDocsNode, documents[i]);
				}
				if (project.Templates != null && project.Templates.Count > 0)
				{
					var templatesNode = new FastTreeNode("(" + templatesString + ")");
					templatesNode.ImageKey = "templates";
					templatesNode.SelectedImageKey = projectNode.ImageKey;
					projectNode.AddNode(templatesNode);

					// Templates are SimDocument instances too, so they reuse the document
					// ordering.
					var templates = SortDocuments(project.Templates);
					for (int i = 0; i < templates.Count; ++i)
						this.InsertTemplate(templatesNode, templates[i]);
				}
			}
			TreeView.UpdateContent();
		}
		/// <summary>
		/// CustomOrder returns the same list instance unsorted, and ByType returns a copy in its
		/// original order. ByName and ByCreationDate (read from Meta.CreationDate) return sorted
		/// copies. An OrderType outside these four cases yields an empty list, so no entries are
		/// shown.
		/// </summary>
		private List<SimDocument> SortDocuments(List<SimDocument> templates)
		{
			switch (OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					return templates;
				case ProjectTreeOrderType.ByName:
					return templates.OrderBy(x => x.Name).ToList();
				case ProjectTreeOrderType.ByType:
					return templates.ToList();
				case ProjectTreeOrderType.ByCreationDate:
					return templates.OrderBy(x => x.Meta.CreationDate).ToList();
			}
			return new List<SimDocument>();
		}
		/// <summary>
		/// Unlike documents, models in CustomOrder are sorted by ProjectTreeOrderIndex: indices 2,
		/// 0, 1 come out as 0, 1, 2. OrderBy is stable, so ties keep their source order.
		/// </summary>
		private List<Model> SortModels(System.Collections.Generic.IEnumerable<Model> models)
		{
			switch (OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					return models.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
				case ProjectTreeOrderType.ByName:
					return models.OrderBy(x => x.Name).ToList();
				case ProjectTreeOrderType.ByType:
					return models.ToList();
				case ProjectTreeOrderType.ByCreationDate:
					return models.OrderBy(x => x.Meta.CreationDate).ToList();
			}
			return new List<Model>();
		}
		private void InsertDocument(FastTreeNode parentNode, SimDocument simDocument)
		{
			var node = new FastTreeNode(simDocument.Name + " (" + documentTypeString + ")");
			node.Name = simDocument.Name;
			node.ImageKey = "projectDocument";
			node.SelectedImageKey = node.ImageKey;
			node.Tag = simDocument;
			parentNode.AddNode(node);
		}
		private void InsertTemplate(FastTreeNode parentNode, SimDocument simDocument)
		{
			var node = new FastTreeNode(simDocument.Name + " (" + templateTypeString + ")");
			node.Name = simDocument.Name;
			node.ImageKey = "template";
			node.SelectedImageKey = node.ImageKey;
			node.Tag = simDocument;
			parentNode.AddNode(node);
		}
		private void InsertResourceItem(FastTreeNode parentNode, ResourceItem resourceItem)
		{
			var node = new FastTreeNode(resourceItem.Name + " (" + resourceItemTypeString + ")");
			node.Name = resourceItem.Name;
			node.ImageKey = "resourceItem";
			node.SelectedImageKey = node.ImageKey;
			node.Tag = resourceItem;
			parentNode.AddNode(node);
		}
		/// <summary>
		/// The node Name is the model's Uid rather than its display name, so finding a node by Name
		/// locates a model by Uid. Owned items are sorted, and nested models recurse back into this
		/// method. Items that are not a Diagram, Model or ResourceItem add nothing.
		/// </summary>
		private void InsertModel(FastTreeNode parentNode, Model model)
		{
			var node = new FastTreeNode(model.Name + " (" + modelTypeString + ")");
			node.Name = model.Uid;
			node.ImageKey = "model";
			node.SelectedImageKey = node.ImageKey;
			node.Tag = model;
			parentNode.AddNode(node);
			var items = SortOrderableItems(model.OwnedProjectItems);
			foreach (var item in items)
			{
				if (item is Diagram)
					InsertDiagram(node, (Diagram)item, 0, null, false);
				else if (item is Model)
					InsertModel(node, (Model)item);
				else if (item is ResourceItem)
					InsertResourceItem(node, (ResourceItem)item);
			}
		}
		/// <summary>
		/// Unlike the other helpers, an unrecognized OrderType here returns an unsorted copy
		/// instead of an empty list. ByName casts each item to IProjectItem, so an item not
		/// implementing it throws InvalidCastException.
		/// </summary>
		private System.Collections.Generic.List<IOrderableItem> SortOrderableItems(System.Collections.Generic.IEnumerable<IOrderableItem> items)
		{
			switch (OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					return items.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
				case ProjectTreeOrderType.ByName:
					return items.OrderBy(x => ((IProjectItem)x).Name).ToList();
				case ProjectTreeOrderType.ByType:
					return items.OrderBy(x => x.TypeName).ToList();
				case ProjectTreeOrderType.ByCreationDate:
					return items.OrderBy(x => x.CreationDate).ToList();
			}
			return items.ToList();
		}
		/// <summary>
		/// Handles only CustomOrder and ByName; any other OrderType returns an empty list.
		/// </summary>
		private System.Collections.Generic.List<ResourceItem> SortItems(System.Collections.Generic.IEnumerable<ResourceItem> items)
		{
			switch(OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					return items.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
				case ProjectTreeOrderType.ByName:
					return items.OrderBy(x => x.Name).ToList();
			}
			return new List<ResourceItem>();
		}
		private System.Collections.Generic.List<Diagram> SortDiagrams(System.Collections.Generic.IEnumerable<Diagram> diagrams)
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
			}
			return new List<Diagram>();
		}
		/// <summary>
		/// Diagrams are cut off once level exceeds 4: a model-level diagram is level 0, and each
		/// nested element or associated diagram adds one. A diagram reached through an element is
		/// tagged as a NestedDiagram wrapping it with that parent item; otherwise the diagram
		/// itself is the Tag.
		/// </summary>
		private void InsertDiagram(FastTreeNode superNode, Diagram diagram, int level, IProjectItem parentItem, bool isAssociatedDiagram)
		{
			if (level > 4 || diagram == null)
			{
				return;
			}
			FastTreeNode diagramNode = null;
			if (diagramNode == null)
			{
				diagramNode = new FastTreeNode(diagram.Name + " (" + diagramTypeString + ")");
				diagramNode.Name = diagram.Uid;
				// The image key is the diagram's runtime class name, so the tree's image list
				// needs an entry for each diagram class.
				diagramNode.ImageKey = diagram.GetType().Name;
				diagramNode.SelectedImageKey = diagramNode.ImageKey;
				IProjectItem tag;
				if (parentItem != null)
					tag = new NestedDiagram(diagram, parentItem);
				else
					tag = diagram;
				diagramNode.Tag = tag;
				superNode.AddNode(diagramNode);
			}
			// Associated diagrams get only their own node; their elements are not expanded beneath
			// it.
			if (!isAssociatedDiagram)
			{
				var sortedByOrderElements = SortElements(diagram.AllItems);
				for (int i = 0; i < sortedByOrderElements.Count; ++i)
				{
					var element = sortedByOrderElements[i];
					// An element whose index is still -1 receives its position in the current
					// sort, and this value stays on the element. For example, if it lands at
					// position 3 under ByName, its index becomes 3, and a later CustomOrder fill
					// places it there.
					if (element.ProjectTreeOrderIndex == -1)
						element.ProjectTreeOrderIndex = i;
					InsertDiagramElement(diagramNode, level, diagram, element);
				}
			}
		}
		private IList<ConcreteDiagramItem> SortElements(System.Collections.Generic.IEnumerable<ConcreteDiagramItem> elements)
		{
			switch (OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					return elements.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
				case ProjectTreeOrderType.ByName:
					return elements.OrderBy(x => x.Name).ToList();
				case ProjectTreeOrderType.ByType:
					return elements.OrderBy(x => x.TypeName).ToList();
				case ProjectTreeOrderType.ByCreationDate:
					return elements.OrderBy(x => x.CreationDate).ToList();
			}
			return new List<ConcreteDiagramItem>();
		}
		private void InsertDiagramElement(FastTreeNode parentNode, int level, Diagram diagram, ConcreteDiagramItem item)
		{
			// With includingEntities on, every element passes. Otherwise only relations, groups
			// and comments whose flags are on are kept: with entities off and relations on, a
			// ConcreteRelation shows and other shapes are skipped. Returning here also skips all
			// of the element's children.
			if (!(includingEntities || (includingRelations && (item is ConcreteRelation)) || (includingGroups && (item is ElementGroup)) || (includingComments && (item is ConcreteUmlComment || item is ConcreteUmlCommentConnector))))
				return;

			// The suffix names the metamodel type only when a model element exists; otherwise the
			// label is the bare name and no image key is set.
			var concreteTypeName = "";
			if (item.ModelElement != null)
			{
				concreteTypeName = " (" + MetaModel.Instance.GetElementType(item.ModelElement).Name + ")";
			}
			FastTreeNode itemNode;
			itemNode = new FastTreeNode(item.Name + concreteTypeName);
			itemNode.Name = item.Uid;
			itemNode.Tag = item;
			if (item.ModelElement != null)
			{
				itemNode.ImageKey = item.ModelElement.GetType().Name;
				itemNode.SelectedImageKey = itemNode.ImageKey;
			}
			parentNode.AddNode(itemNode);
			if (item is ElementGroup)
				InsertGroupedItems(itemNode, level, diagram, (ElementGroup)item);
			if (includingElementDetails)
				InsertElementDetail(itemNode, item.ModelElement);
			if (item.ModelElement != null)
			{
				// Associated diagrams are added first, then owned elements, each one level deeper.
				foreach (var associatedDiagram in item.ModelElement.AssociatedDiagrams)
				{
					InsertDiagram(itemNode, associatedDiagram, level + 1, item, true);
				}
				foreach (var ownedItem in item.ModelElement.OwnedItems)
				{
					InsertDiagramElement(itemNode, level + 1, diagram, ownedItem);
				}
			}
		}
		/// <summary>
		/// Overload for model elements reached through OwnedItems. It uses the same filter minus
		/// comments, tested against AbstractRelation and AbstractElementGroup.
		/// </summary>
		private void InsertDiagramElement(FastTreeNode parentNode, int level, Diagram diagram, ModelElement item)
		{
			if (!(includingEntities || (includingRelations && (item is AbstractRelation)) || (includingGroups && (item is AbstractElementGroup))))
				return;

			var concreteTypeName = "";
			if (item != null)
			{
				concreteTypeName = " (" + MetaModel.Instance.GetElementType(item).Name + ")";
			}
			FastTreeNode itemNode;
			itemNode = new FastTreeNode(item.Name + concreteTypeName);
			itemNode.Name = item.Uid;
			itemNode.Tag = item;
			if (item != null)
			{
				itemNode.ImageKey = item.GetType().Name;
				itemNode.SelectedImageKey = itemNode.ImageKey;
			}
			parentNode.AddNode(itemNode);
			if (includingElementDetails)
				InsertElementDetail(itemNode, item);
			// The level is passed on, so associated diagrams found deeper down still stop at the
			// InsertDiagram limit.
			foreach (var associatedDiagram in item.AssociatedDiagrams)
			{
				InsertDiagram(itemNode, associatedDiagram, level + 1, item, true);
			}
			foreach (var ownedItem in item.OwnedItems)
			{
				InsertDiagramElement(itemNode, level + 1, diagram, ownedItem);
			}
		}
		private void InsertGroupedItems(FastTreeNode parentNode, int level, Diagram diagram, ElementGroup elementGroup)
		{
			foreach (var item in elementGroup.Items)
				InsertDiagramElement(parentNode, level, diagram, item);
		}
		/// <summary>
		/// Only UmlClass elements are routed to a detail inserter; other element types add nothing.
		/// </summary>
		private void InsertElementDetail(FastTreeNode curNode, ModelElement item)
		{
			if (item is UmlClass)
				InsertUmlClass(curNode, (UmlClass)item);
		}
		private void InsertUmlClass(FastTreeNode parentNode, UmlClass umlClass)
		{
		}
		/// <summary>
		/// Updating is a full rebuild through FillTreeView; no nodes are reused between calls.
		/// </summary>
		public void UpdateTreeView(Project project)
		{
			FillTreeView(project);
		}
	}
}
