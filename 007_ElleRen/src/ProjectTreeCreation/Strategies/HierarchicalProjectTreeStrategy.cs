/*
 * Builds a hierarchical project tree in a FastTree control: the project is the root, its folders
 * are inserted recursively, and the project's folder-less documents and its templates each get
 * their own group node. Every level is ordered by OrderType through one of the Sort helpers, and
 * the Including flags decide which kinds of items get nodes. Diagrams expand into their elements,
 * and elements expand into fields, associated diagrams, nested diagrams and nested elements. Each
 * recursive call gets its own copy of a nesting path, which stops an item from being expanded
 * again below itself. Each node's Tag holds the project object it stands for, so later code can
 * get back to the model from a selected node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.DocumentationScripting;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Brainstorming;
using ElleRen.Core.Projecting.Glossary;
using ElleRen.Core.Projecting.Mapping;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.ProjectTreeCreation.Strategies
{
	/// <summary>
	/// This is the strategy for creating the Project Tree with
	/// a hierarchical structure.
	/// </summary>
	class HierarchicalProjectTreeStrategy : IProjectTreeStrategy
	{
		#region Localized Strings
		/// <summary>
		/// Display texts read once from the localizer when the strategy is built; the type texts
		/// are shown in parentheses after item names, and the plural texts label the group nodes.
		/// </summary>
		private string projectTypeString;
		private string templatesString;                        
		private string documentTypeString;                     
		private string templateTypeString;                     
		private string folderTypeString;                       
		private string presentationTypeString;                 
		private string databaseTypeString;                     
		private string resourceItemTypeString;                 
		private string brainstormingSessionTypeString;         
		private string mappingDefinitionTypeString;            
		private string documentsString;                        
		private string diagramTypeString;                      
		private string glossaryTypeString;                     

		#endregion Localized Strings

		#region Fields
		/// <summary>
		/// Filter switches read while the tree is filled. All default to on except nested diagrams,
		/// which appear under their diagram only when IncludingNestedDiagrams is set; changes apply
		/// at the next FillTreeView.
		/// </summary>
		private bool includingDiagrams = true;
		private bool includingNestedDiagrams = false;
		private bool includingResourceItems = true;
		private bool includingGroups = true;
		private bool includingEntities = true;
		private bool includingRelations = true;
		private bool includingComments = true;
		private bool includingFields = true;
		private bool includingElementDetails = true;
		private bool includingDocuments = true;
		private bool includingTemplates = true;
		private bool includingSpecialDefinitions = true;
		private bool includingGlossaries = true;
		#endregion Fields

		#region IProjectTreeStrategy Members
		/// <summary>
		/// <see cref="IProjectTreeStrategy.TreeView"/>
		/// </summary>
		public FastTree TreeView { get; private set; }
		/// <summary>
		/// <see cref="IProjectTreeStrategy.OrderType"/>
		/// </summary>
		public ProjectTreeOrderType OrderType { get; set; }
		/// <summary>
		/// <see cref="IProjectTreeStrategy.IncludingDiagrams"/>
		/// </summary>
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
		/// <summary>
		/// <see cref="IProjectTreeStrategy.IncludingNestedDiagrams"/>
		/// </summary>
		public bool IncludingNestedDiagrams
		{
			get
			{
				return includingNestedDiagrams;
			}
			set
			{
				includingNestedDiagrams = value;
			}
		}
		/// <summary>
		/// <see cref="IProjectTreeStrategy.IncludingResourceItems"/>
		/// </summary>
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
		/// <summary>
		/// <see cref="IProjectTreeStrategy.IncludingGroups"/>
		/// </summary>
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
		/// <summary>
		/// <see cref="IProjectTreeStrategy.IncludingEntities"/>
		/// </summary>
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
		/// <summary>
		/// <see cref="IProjectTreeStrategy.IncludingRelations"/>
		/// </summary>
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
		/// <summary>
		/// <see cref="IProjectTreeStrategy.IncludingComments"/>
		/// </summary>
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
		/// <summary>
		/// <see cref="IProjectTreeStrategy.IncludingFields"/>
		/// </summary>
		public bool IncludingFields
		{
			get
			{
				return includingFields;
			}
			set
			{
				includingFields = value;
			}
		}
		/// <summary>
		/// <see cref="IProjectTreeStrategy.IncludingElementDetails"/>
		/// </summary>
		public bool IncludingElementDetails
		{
			get
			{
				return includingElementDetails;
			}
			set
			{
				includingElementDetails = value;
			}
		}
		/// <summary>
		/// <see cref="IProjectTreeStrategy.IncludingDocuments"/>
		/// </summary>
		public bool IncludingDocuments
		{
			get
			{
				return includingDocuments;
			}
			set
			{
				includingDocuments = value;
			}
		}
		/// <summary>
		/// <see cref="IProjectTreeStrategy.IncludingTemplates"/>
		/// </summary>
		public bool IncludingTemplates
		{
			get
			{
				return includingTemplates;
			}
			set
			{
				includingTemplates = value;
			}
		}
		/// <summary>
		/// <see cref="IProjectTreeStrategy.IncludingSpecialDefinitions"/>
		/// </summary>
		public bool IncludingSpecialDefinitions
		{
			get
			{
				return includingSpecialDefinitions;
			}
			set
			{
				includingSpecialDefinitions = value;
			}
		}
		/// <summary>
		/// <see cref="IProjectTreeStrategy.IncludingGlossaries"/>
		/// </summary>
		public bool IncludingGlossaries
		{
			get
			{
				return includingGlossaries;
			}
			set
			{
				includingGlossaries = value;
			}
		}
		#endregion IProjectTreeStrategy Members
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="HierarchicalProjectTreeStrategy"/> class.
		/// </summary>
		/// <param name="treeView">The tree view.</param>
		public HierarchicalProjectTreeStrategy(FastTree treeView)
		{
			// The tree view is stored before localization loads, and the strategy fills this same
			// control on every call.
			TreeView = treeView;
            LoadLocalization();
		}
		#endregion Constructor

		#region LoadLocalization method
		private void LoadLocalization()
		{
            // Every text in this class is read here, once per instance, so node labels use the
            // texts that were current when the strategy was created.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("Sidebars", "ProjectTree");
			projectTypeString = localizer.Get("Project", true);
			documentsString = localizer.Get("Documents", true);
			templatesString = localizer.Get("Templates", true);
			documentTypeString = localizer.Get("Document", true);
			templateTypeString = localizer.Get("Template", true);
			folderTypeString = localizer.Get("Folder", true);
			presentationTypeString = localizer.Get("Presentation", true);
			databaseTypeString = localizer.Get("Database", true);
			diagramTypeString = localizer.Get("Diagram", true);
			resourceItemTypeString = localizer.Get("ResourceItem", true);
			brainstormingSessionTypeString = localizer.Get("BrainstormingSession", true);
			mappingDefinitionTypeString = localizer.Get("MappingDefinition", true);
			glossaryTypeString = localizer.Get("Glossary", true);
		}
		#endregion LoadLocalization method

		#region FillTreeView method
		/// <summary>
		/// Builds the whole tree again from scratch; UpdateTreeView does nothing but call this.
		/// </summary>
		public void FillTreeView(Project project)
		{
			// Clearing first means repeated calls replace the tree and don't append a second copy;
			// a null project leaves the tree empty, but UpdateContent still runs.
			TreeView.Clear();
			if ( project != null )
			{
				FastTreeNode projectNode = new FastTreeNode(project.Name + " (" + projectTypeString + ")");
				projectNode.Name = project.Name;
				// The root's Tag is the string "Project" and not the Project object, unlike every
				// other node, which stores its model item in Tag.
				projectNode.Tag = (String)"Project";
				projectNode.ImageKey = "project";
				projectNode.SelectedImageKey = projectNode.ImageKey;
				
				TreeView.AddNode(projectNode);
				
				List<Folder> sortedFolders = SortFolders(project.Folders);
				for (int i = 0;i < sortedFolders.Count;i++)
				{
					// Each top-level folder starts with an empty nesting path, so cycle detection
					// begins fresh for each folder branch.
					InsertFolder(projectNode, sortedFolders[i], new List<IIdentifiableProjectItem>());
				}
				// Only documents with no parent folder go under the Documents group; documents
				// inside folders are inserted while that folder is walked.
				List<SimDocument> sortedOwnedDocuments = project.Documents.Where(x => x.ParentFolder == null).ToList();
				if ( sortedOwnedDocuments != null && sortedOwnedDocuments.Count > 0 )
				{
					// The group node is added whenever there are folder-less documents, even if
					// includingDocuments is off; InsertDocument then adds nothing under it.
					FastTreeNode documentsNode = new FastTreeNode("(" + documentsString + ")");
					documentsNode.ImageKey = "projectDocuments";
					documentsNode.SelectedImageKey = projectNode.ImageKey;
					
					projectNode.AddNode(documentsNode);
					
					IList<SimDocument> sortedDocuments = SortDocuments(sortedOwnedDocuments);
					
					for (int i = 0;i < sortedDocuments.Count;i++)
					{
						InsertDocument(documentsNode, sortedDocuments[i]);
					}
				}
				
				if ( project.Templates != null && project.Templates.Count > 0 )
				{
					FastTreeNode templatesNode = new FastTreeNode("(" + templatesString + ")");
					templatesNode.ImageKey = "templates";
					templatesNode.SelectedImageKey = projectNode.ImageKey;
					
					projectNode.AddNode(templatesNode);
					
					IList<IDocumentationTemplate> sortedTemplates = SortTemplates(project.Templates);
					
					for (int i = 0;i < sortedTemplates.Count;i++)
					{
						InsertTemplate(templatesNode, sortedTemplates[i]);
					}
				}

			}
			TreeView.UpdateContent();
		}

		/// <summary>
		/// CustomOrder returns the same list instance unchanged, and ByType returns a copy in the
		/// input order, since all items here share one type. LINQ OrderBy is stable, so items with
		/// equal names or dates keep their input order.
		/// </summary>
		private IList<IDocumentationTemplate> SortTemplates(IList<IDocumentationTemplate> templates)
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
					return templates.OrderBy(x => x.CreationDate).ToList();
				default:
					return new List<IDocumentationTemplate>();
			}
		}
		/// <summary>
		/// Same ordering rules as SortTemplates, except that ByCreationDate reads the date from
		/// each document's Meta.
		/// </summary>
		private IList<SimDocument> SortDocuments(IList<SimDocument> templates)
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
				default:
					return new List<SimDocument>();
			}
		}
	
		/// <summary>
		/// Folders sorted in custom order use their stored ProjectTreeOrderIndex, and ascending
		/// order puts lower indices first.
		/// </summary>
		private List<Folder> SortFolders(IEnumerable<Folder> folders)
		{
			switch (OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					return folders.OrderBy(x => x.ProjectTreeOrderIndex).ToList();
				case ProjectTreeOrderType.ByName:
					return folders.OrderBy(x => x.Name).ToList();
				case ProjectTreeOrderType.ByType:
					return folders.ToList();
				case ProjectTreeOrderType.ByCreationDate:
					return folders.OrderBy(x => x.Meta.CreationDate).ToList();
				default:
					return new List<Folder>();
			}
		}
		/// <summary>
		/// The document node's Name is the document's display name, not its Uid as with folders and
		/// diagrams, so two documents with the same name get the same node Name.
		/// </summary>
		private void InsertDocument(FastTreeNode parentNode, SimDocument simDocument)
		{
			if ( !includingDocuments )
				return;
			
			FastTreeNode documentNode = new FastTreeNode(simDocument.Name + " (" + documentTypeString + ")");
			documentNode.Name = simDocument.Name;
			documentNode.ImageKey = "projectDocument";
			documentNode.SelectedImageKey = documentNode.ImageKey;
			documentNode.Tag = simDocument;
			parentNode.AddNode(documentNode);
		}
		/// <summary>
		/// Glossaries follow the same pattern as documents and get no change-tracking symbol in
		/// their label.
		/// </summary>
		private void InsertGlossary(FastTreeNode parentNode, Glossary glossary)
		{
			if ( !includingGlossaries )
				return;
			
			FastTreeNode glossaryNode = new FastTreeNode(glossary.Name + " (" + glossaryTypeString + ")");
			glossaryNode.Name = glossary.Name;
			glossaryNode.ImageKey = "glossary";
			glossaryNode.SelectedImageKey = glossaryNode.ImageKey;
			glossaryNode.Tag = glossary;
			parentNode.AddNode(glossaryNode);
		}
		private void InsertTemplate(FastTreeNode parentNode, IDocumentationTemplate simDocument)
		{
			if ( !includingTemplates )
				return;
			
			FastTreeNode templateNode = new FastTreeNode(simDocument.Name + " (" + templateTypeString + ")");
			templateNode.Name = simDocument.Name;
			templateNode.ImageKey = "template";
			templateNode.SelectedImageKey = templateNode.ImageKey;
			templateNode.Tag = simDocument;
			parentNode.AddNode(templateNode);
		}
		/// <summary>
		/// Brainstorming sessions and mapping definitions are both governed by
		/// includingSpecialDefinitions, and their labels end with the change-tracking symbol for
		/// the item.
		/// </summary>
		private void InsertBrainstormingSession(FastTreeNode parentNode, BrainstormingSession brainstormingSession)
		{
			if ( !includingSpecialDefinitions )
				return;
			
			FastTreeNode brainstormingSessionNode = new FastTreeNode(brainstormingSession.Name + " (" + brainstormingSessionTypeString + ") " + ChangeTrackingHelper.ChangeTrackingStateSymbol(brainstormingSession));
			brainstormingSessionNode.Name = brainstormingSession.Name;
			brainstormingSessionNode.ImageKey = "BrainstormingSession";
			brainstormingSessionNode.SelectedImageKey = brainstormingSessionNode.ImageKey;
			brainstormingSessionNode.Tag = brainstormingSession;
			parentNode.AddNode(brainstormingSessionNode);
		}
		private void InsertMappingDefinition(FastTreeNode parentNode, MappingDefinition mappingDefinition)
		{
			if ( !includingSpecialDefinitions )
				return;
			
			FastTreeNode mappingDefinitionNode = new FastTreeNode(mappingDefinition.Name + " (" + mappingDefinitionTypeString + ") " + ChangeTrackingHelper.ChangeTrackingStateSymbol(mappingDefinition));
			mappingDefinitionNode.Name = mappingDefinition.Name;
			mappingDefinitionNode.ImageKey = "MappingDefinition";
			mappingDefinitionNode.SelectedImageKey = mappingDefinitionNode.ImageKey;
			mappingDefinitionNode.Tag = mappingDefinition;
			parentNode.AddNode(mappingDefinitionNode);
		}
		private void InsertResourceItem(FastTreeNode parentNode, ResourceItem resourceItem)
		{
			if ( !includingResourceItems )
				return;
			
			FastTreeNode resourceItemNode = new FastTreeNode(resourceItem.Name + " (" + resourceItemTypeString + ") " + ChangeTrackingHelper.ChangeTrackingStateSymbol(resourceItem));
			resourceItemNode.Name = resourceItem.Name;
			resourceItemNode.ImageKey = "resourceItem";
			resourceItemNode.SelectedImageKey = resourceItemNode.ImageKey;
			resourceItemNode.Tag = resourceItem;
			parentNode.AddNode(resourceItemNode);
		}
		/// <summary>
		/// Adds a folder node and then walks the folder's own items in sorted order, sending each
		/// one to the matching Insert method by its runtime type. Items of any other type get no
		/// node.
		/// </summary>
		private void InsertFolder(FastTreeNode parentNode, Folder folder, List<IIdentifiableProjectItem> nestingPath)
		{
			// The label combines name, folder-kind text and change-tracking symbol; the node Name
			// is the Uid so folders with equal names stay distinct.
			FastTreeNode folderNode = new FastTreeNode(folder.Name + " (" + GetFolderTypeName(folder.FolderType) + ") " + ChangeTrackingHelper.ChangeTrackingStateSymbol(folder));
			folderNode.Name = folder.Uid;
			folderNode.ImageKey = "model";
			folderNode.SelectedImageKey = folderNode.ImageKey;
			folderNode.Tag = folder;
			// The stored expansion state is restored so a rebuilt tree shows folders opened or
			// closed as before.
			folderNode.IsExpanded = folder.ProjectTreeExpanded;
			parentNode.AddNode(folderNode);

			List<IOrderableItem> sortedItems = SortOrderableItems(folder.OwnedProjectItems);

			foreach (IOrderableItem item in sortedItems)
			{
				if(item is Diagram )
				{
					// Diagrams directly in a folder start at level 0 with no parent item, so they
					// are tagged with the Diagram itself and not wrapped in a NestedDiagram.
					InsertDiagram(folderNode, (Diagram)item, 0, null, false, new List<IIdentifiableProjectItem>(nestingPath));
				}
				else if( item is Folder )
				{
					// Folders don't add themselves to the nesting path; the copy only carries
					// entries that diagrams and elements added on the way down.
					InsertFolder(folderNode, (Folder)item, new List<IIdentifiableProjectItem>(nestingPath));
				}
				else if (item is ResourceItem)
				{
					InsertResourceItem(folderNode, (ResourceItem)item);
				}
				else if (item is BrainstormingSession)
				{
					InsertBrainstormingSession(folderNode, (BrainstormingSession)item);
				}
				else if (item is MappingDefinition)
				{
					InsertMappingDefinition(folderNode, (MappingDefinition)item);
				}
				else if (item is SimDocument)
				{
					InsertDocument(folderNode, (SimDocument)item);
				}
				else if (item is Glossary)
				{
					InsertGlossary(folderNode, (Glossary)item);
				}
			}
		}

		/// <summary>
		/// Database and Presentation folders get their own type text; Model, Document, ResourceItem
		/// and any other value all fall back to the generic folder text.
		/// </summary>
		private string GetFolderTypeName(FolderType folderType)
		{
			switch (folderType)
			{
				case FolderType.Model:
					return folderTypeString;
				case FolderType.Document:
					return folderTypeString;
				case FolderType.ResourceItem:
					return folderTypeString;
				case FolderType.Database:
					return databaseTypeString;
				case FolderType.Presentation:
					return presentationTypeString;
			}
			return folderTypeString;
		}
		/// <summary>
		/// Orders a folder's mixed items by one key. With ByType, items are grouped alphabetically
		/// by TypeName, and any OrderType value not listed keeps the source order.
		/// </summary>
		private List<IOrderableItem> SortOrderableItems(IEnumerable<IOrderableItem> items)
		{
			switch (OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					return items.OrderBy(x => x.ProjectTreeOrderIndex).ToList(); 
				case ProjectTreeOrderType.ByName:
					return items.OrderBy(x => x.Name).ToList();
				case ProjectTreeOrderType.ByType:
					return items.OrderBy(x => x.TypeName).ToList();
				case ProjectTreeOrderType.ByCreationDate:
					return items.OrderBy(x => x.CreationDate).ToList();
				default:
					return items.ToList();
			}
		}

		private List<ResourceItem> SortItems(IEnumerable<ResourceItem> items)
		{
			switch (OrderType)
			{
				case ProjectTreeOrderType.CustomOrder:
					return items.OrderBy(x => x.ProjectTreeOrderIndex).ToList(); 
				case ProjectTreeOrderType.ByName:
					return items.OrderBy(x => x.Name).ToList();
			}
			return new List<ResourceItem>();
		}

		/// <summary>
		/// Same keys as SortOrderableItems, except that ByCreationDate reads the date from each
		/// diagram's Meta.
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
				default:
					return new List<Diagram>();
			}
		}

		/// <summary>
		/// Adds a diagram node and, unless it is only an associated diagram, expands its elements
		/// below it. parentItem is set when the diagram is reached from an element or another
		/// diagram, and then the Tag becomes a NestedDiagram pairing the diagram with that parent.
		/// level is passed along and goes up by one for each step into element details.
		/// </summary>
		private void InsertDiagram(FastTreeNode superNode, Diagram diagram, int level, IIdentifiableProjectItem parentItem, bool isAssociatedDiagram, List<IIdentifiableProjectItem> nestingPath)
		{
			if ( diagram == null )
				return;
			
			if ( !includingDiagrams )
				return;
				
			FastTreeNode diagramNode = new FastTreeNode(diagram.Name + " (" + diagramTypeString + ") " + ChangeTrackingHelper.ChangeTrackingStateSymbol(diagram));
			diagramNode.Name = diagram.Uid;
			// The image key is the runtime class name of the diagram, so each diagram subclass
			// needs a matching image in the tree's image list.
			diagramNode.ImageKey = diagram.GetType().Name;
			diagramNode.SelectedImageKey = diagramNode.ImageKey;
			diagramNode.IsExpanded = diagram.ProjectTreeExpanded;
			
			IIdentifiableProjectItem nestedDiagram;
			
			if ( parentItem != null )
				nestedDiagram = new NestedDiagram(diagram, parentItem);
			else
				nestedDiagram = diagram;
				
			diagramNode.Tag = nestedDiagram;
			
			superNode.AddNode(diagramNode);
				
			// If this diagram is already on the current nesting path, its node is still shown but
			// not expanded, which ends recursion through diagrams that contain themselves directly
			// or indirectly.
			if ( !nestingPath.Contains(nestedDiagram) )
			{
				nestingPath.Add(nestedDiagram);
				// Associated diagrams appear as leaf links; only ordinary and nested diagrams list
				// their elements.
				if ( !isAssociatedDiagram )
				{
					IList<IConcreteDiagramElement> sortedElements = SortElements(diagram.AllElements);
					for (int i = 0;i < sortedElements.Count;i++)
					{
						IConcreteDiagramElement currentElement = sortedElements[i];
						// Elements that have never been given a custom position (index -1) get
						// their place in the current sort. For example, with elements sorted A, B,
						// C and C still at -1, C is given index 2, and later CustomOrder sorts
						// keep that order. This writes to the element while the tree is being
						// filled.
						if ( currentElement.ProjectTreeOrderIndex == -1 )
							currentElement.ProjectTreeOrderIndex = i;
						InsertDiagramElement(diagramNode, level, diagram, currentElement, new List<IIdentifiableProjectItem>(nestingPath));
						// Nested diagrams of an element's model element are listed as siblings of
						// the element, directly under the diagram, with the diagram as parent item
						// and the level unchanged.
						if ( IncludingNestedDiagrams )
						{
							if ( currentElement.ModelElement != null && currentElement.ModelElement.NestedDiagrams != null )
							{
								foreach (var nestedDiagram1 in currentElement.ModelElement.NestedDiagrams)
								{
									InsertDiagram(diagramNode, nestedDiagram1, level, diagram, false, new List<IIdentifiableProjectItem>(nestingPath));
								}
							}
						}
					}
				}  
			}
			
		}
		
		private IList<IConcreteDiagramElement> SortElements(IEnumerable<IConcreteDiagramElement> elements)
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
				default:
					return new List<IConcreteDiagramElement>();
			}
		}
		/// <summary>
		/// Adds one diagram element node and then its details: group members, fields, associated
		/// diagrams, nested diagrams and nested elements, in that order.
		/// </summary>
		private void InsertDiagramElement(FastTreeNode parentNode, int level, Diagram diagram, IConcreteDiagramElement element, List<IIdentifiableProjectItem> nestingPath)
		{
			// Since && binds tighter than ||, this is four alternatives. An element is shown if
			// entities are on and it is not a relation, group or comment; or it is a relation and
			// relations are on; or a group and groups are on; or a comment or comment connector
			// and comments are on. For example, with relations off, a ConcreteRelation fails every
			// test and is skipped.
			if ( !(includingEntities && !(element is ConcreteRelation) && !(element is ElementGroup) && !(element is ConcreteUmlComment) || includingRelations && element is ConcreteRelation || includingGroups && element is ElementGroup || includingComments && ( element is ConcreteUmlComment || element is ConcreteUmlCommentConnector)) )
				return;
			
			FastTreeNode elementNode = new FastTreeNode(element.GetDescribedName());
			elementNode.Name = element.Uid;
			elementNode.Tag = element;
			// Elements with no model element get a node with no image key.
			if ( element.ModelElement != null )
			{
				elementNode.ImageKey = element.GetIconKey();
				elementNode.SelectedImageKey = elementNode.ImageKey;
				// The alternative image key only tells relationships from other elements; the
				// specific icon comes from GetIconKey.
				if ( element.ModelElement is IAbstractRelation)
					elementNode.AlternativeImageKey = "Relationship";
				else
					elementNode.AlternativeImageKey = "Element";
				
			}
			parentNode.AddNode(elementNode);

			// As with diagrams, an element already on the path is shown once more but its details
			// are not expanded again.
			if ( !nestingPath.Contains(element) )
			{
				nestingPath.Add(element);

				ElementGroup elementGroup = element as ElementGroup;
				// Group members are inserted at the same level under the group's node, each with
				// its own new, empty nesting path.
				if ( elementGroup != null )
					InsertGroupedItems(elementNode, level, diagram, elementGroup);



				if ( includingFields && element.ModelElement != null )
				{
					foreach (var namedField in element.ModelElement.GetAllNamedFields())
					{
						InsertField(elementNode, namedField);
					}
				}
				if ( includingElementDetails)
				{
					if ( element.ModelElement != null )
					{
						foreach (var linkedDiagram in element.ModelElement.AssociatedDiagrams)
						{
							// Associated diagrams are passed with isAssociatedDiagram true, so
							// they are shown as leaves without their elements.
							InsertDiagram(elementNode, linkedDiagram, level + 1, element, true, new List<IIdentifiableProjectItem>(nestingPath));
						}
	
						foreach (var nestedDiagram in element.ModelElement.NestedDiagrams)
						{
							// Nested diagrams are passed with isAssociatedDiagram false, so their
							// elements are listed, limited by the nesting path.
							InsertDiagram(elementNode, nestedDiagram, level + 1, element, false, new List<IIdentifiableProjectItem>(nestingPath));
						}
						
						foreach (var nestedElement in element.NestedElements)
						{
							// Nested elements recurse into this same method, one level deeper,
							// each with its own copy of the path.
							InsertDiagramElement(elementNode, level + 1, diagram, nestedElement, new List<IIdentifiableProjectItem>(nestingPath));
						}
					}
				}
			}
		}

		/// <summary>
		/// Fields that are not IIdentifiable get no node, because the node Name has to be a Uid.
		/// </summary>
		private void InsertField(FastTreeNode parentNode, INamedField field)
		{
			IIdentifiable identifiable = field as IIdentifiable;
			if ( identifiable == null )
				return;

			FastTreeNode elementNode = new FastTreeNode(field.Name);
			elementNode.Name = identifiable.Uid;
			elementNode.Tag = field;
			elementNode.ImageKey = "Field";
			elementNode.SelectedImageKey = elementNode.ImageKey;
			parentNode.AddNode(elementNode);
		}

		/// <summary>
		/// Overload for model elements as opposed to diagram elements. When includingEntities is
		/// on, every model element passes the filter; when it is off, only relations (if relations
		/// are on) and groups (if groups are on) pass.
		/// </summary>
		private void InsertDiagramElement(FastTreeNode parentNode, int level, Diagram diagram, IModelElement element, List<IIdentifiableProjectItem> nestingPath)
		{
			if ( !(includingEntities || includingRelations && element is IAbstractRelation || includingGroups && element is AbstractElementGroup) )
				return;
			
			FastTreeNode elementNode = new FastTreeNode(element.GetDescribedName());
			elementNode.Name = element.Uid;
			elementNode.Tag = element;
			if ( element != null )
			{
				elementNode.ImageKey = element.GetIconKey();
				elementNode.SelectedImageKey = elementNode.ImageKey;
			}
			parentNode.AddNode(elementNode);

			// Fields are added before the nesting-path check, so an element met again on the path
			// still lists its fields but not its diagrams or owned items.
			if ( includingFields )
			{
				foreach (var namedField in element.GetAllNamedFields())
				{
					InsertField(elementNode, namedField);
				}
			}

			if ( IncludingElementDetails )
			{
				if( !nestingPath.Contains(element) )
				{
					nestingPath.Add(element);
					foreach (var linkedDiagram in element.AssociatedDiagrams)
					{
						InsertDiagram(elementNode, linkedDiagram, level + 1, element, true, new List<IIdentifiableProjectItem>(nestingPath));
					}

					// Owned items go through the overload chosen for their static type, one level
					// deeper, with a copy of the path that includes this element.
					foreach (var ownedItem in element.OwnedItems)
					{
						InsertDiagramElement(elementNode, level + 1, diagram, ownedItem, new List<IIdentifiableProjectItem>(nestingPath));
					}
				}
			}
		}

		/// <summary>
		/// Each grouped element is sent to the diagram-element overload with an empty nesting path,
		/// so the group's ancestors are not passed on to its members.
		/// </summary>
		private void InsertGroupedItems(FastTreeNode parentNode, int level, Diagram diagram, ElementGroup elementGroup)
		{
			foreach (IConcreteDiagramElement child in elementGroup.GroupedElements)
			{
				InsertDiagramElement(parentNode, level, diagram, child, new List<IIdentifiableProjectItem>());
			}
		}
		#endregion
		
		#region
		/// <summary>
		/// No incremental update: the whole tree is cleared and built again, so expansion survives
		/// only through the ProjectTreeExpanded values stored on folders and diagrams.
		/// </summary>
		public void UpdateTreeView(Project project)
		{
			FillTreeView(project);
		}
		#endregion
	}
}
