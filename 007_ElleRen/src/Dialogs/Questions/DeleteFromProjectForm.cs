/*
 * A yes/no dialog that lists the items about to be deleted from a project. Each constructor fills
 * a tree through a BindItems overload: model elements become top nodes with one child per diagram
 * reference found by project.GetAllReferencesOf, while concrete elements are reduced to their
 * model elements first. The tree's image list is assigned before nodes are added, and
 * UpdateContent runs once after all nodes are in.
 */
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastTree;
using ElleRen.Controls;
using ElleRen.Core.Icons;
using ElleRen.Core.Projecting;
using ElleRen.ProjectTreeCreation;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Dialogs.Questions
{
	public partial class DeleteFromProjectForm : DialogForm
	{
		/// <summary>
		/// Only this constructor applies scaling, theme and the 195 by 230 minimum size.
		/// </summary>
		public DeleteFromProjectForm(Project project, IEnumerable<IConcreteDiagramElement> elements)
		{
			InitializeComponent();
			InitializeScalingAndTheme();
			SetMinimumSize(195, 230);
			BindItems(project, elements);
		}

		public DeleteFromProjectForm(Project project, IEnumerable<IModelElement> elements)
		{
			InitializeComponent();
			BindItems(project, elements);
		}

		public DeleteFromProjectForm(Project project, IEnumerable<IIdentifiableProjectItem> elements)
		{
			InitializeComponent();
			BindItems(project, elements);
		}

		/// <summary>
		/// Dispatches on runtime type in this order, so an item that is a model element is never
		/// treated as one of the later kinds; items that match none of the five checks add no node.
		/// </summary>
		void BindItems(Project project, IEnumerable<IIdentifiableProjectItem> elements)
		{
			deletingItemsTree.ImageList = ProjectTreeIcons.ImageList;

			foreach (IIdentifiableProjectItem item in elements)
			{
				if (item is IModelElement)
				{
					BindItems(project, (IModelElement)item);
				}
				else if (item is IConcreteDiagramElement)
				{
					BindItems(project, ((IConcreteDiagramElement)item).ModelElement);
				}
				else if (item is Diagram)
				{
					Diagram diag = (Diagram)item;
					FastTreeNode node = new FastTreeNode(diag.Name);
					node.ImageKey = diag.GetType().Name;
					deletingItemsTree.AddNode(node);
				}
				else if (item is Folder)
				{
					Folder fol = (Folder)item;
					FastTreeNode node = new FastTreeNode(fol.Name);
					// Folders share the "model" image key, while other nodes use their runtime
					// type name as the key.
					node.ImageKey = "model";
					deletingItemsTree.AddNode(node);
				}
				else if (item is NestedDiagram)
				{
					NestedDiagram nd = (NestedDiagram)item;
					// Nested diagrams show their parent's name, for example "Flow (Order)".
					FastTreeNode node = new FastTreeNode(nd.Name + " (" + nd.ParentItem.Name + ")");
					node.ImageKey = nd.GetType().Name;
					deletingItemsTree.AddNode(node);
				}
			}

			deletingItemsTree.UpdateContent();
		}

		void BindItems(Project project, IEnumerable<IConcreteDiagramElement> elements)
		{
			deletingItemsTree.ImageList = ProjectTreeIcons.ImageList;

			foreach (IConcreteDiagramElement element in elements)
			{
				BindItems(project, element.ModelElement);
			}

			deletingItemsTree.UpdateContent();
		}

		/// <summary>
		/// Adds nodes without refreshing the tree, so callers must call UpdateContent; a null
		/// element, such as a concrete element without a model element, adds nothing.
		/// </summary>
		void BindItems(Project project, IModelElement element)
		{
			if (element == null) return;

			Dictionary<IConcreteDiagramElement, Diagram> references = project.GetAllReferencesOf(element);

			FastTreeNode elemNode = new FastTreeNode(element.Name);
			elemNode.ImageKey = element.GetType().Name;
			deletingItemsTree.AddNode(elemNode);

			// Dictionary keys are unique, so each group holds one reference, giving one child per
			// referencing element; an element drawn on diagrams Main and Detail gets children
			// "(Main)" and "(Detail)".
			foreach (var group in references.GroupBy(x => x.Key))
			{
				IConcreteDiagramElement diagItem = group.Key;

				foreach (var reference in group.ToList())
				{
					Diagram diag = reference.Value;
					elemNode.AddNode(new FastTreeNode("(" + diag.Name + ")") { ImageKey = diag.GetType().Name });
				}
			}
		}

		void BindItems(Project project, IEnumerable<IModelElement> elements)
		{
			deletingItemsTree.ImageList = ProjectTreeIcons.ImageList;

			foreach (IModelElement element in elements)
			{
				BindItems(project, element);
			}

			deletingItemsTree.UpdateContent();
		}

		/// <summary>
		/// Key under which the localizer finds this dialog's texts.
		/// </summary>
		public override string LocalizedFormName
		{
			get { return "DeleteFromProject"; }
		}
	}
}
