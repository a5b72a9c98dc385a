using System;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts.Hierarchy
{
	/// <summary>
	/// Fills a diagram from a laid-out hierarchy: a box of the node's kind for each node (RootBoxType
	/// for the first level, LeafBoxType for nodes without sub-nodes, BoxType for the others), at the
	/// node's bounds and named by its text, and a relationship from each parent to each sub-node
	/// (or back), named by the branch label. The elements join the diagram's project.
	/// </summary>
	public class HierarchyDiagramBuilder
	{
		public Diagram TargetDiagram { get; set; }

		public HierarchyNode Hierarchy { get; set; }

		public Type BoxType { get; set; }

		public Type RootBoxType { get; set; }

		public Type LeafBoxType { get; set; }

		public Type RelationshipType { get; set; }

		public bool DirectionFromParentToChild { get; set; } = true;

		public LineStyle LineStyle { get; set; }

		public void BuildDiagram()
		{
			if (Hierarchy.Text != null)
			{
				AddBox(Hierarchy, null);
				return;
			}
			foreach (HierarchyNode node in Hierarchy.SubNodes)
				AddBox(node, null);
		}

		private void AddBox(HierarchyNode node, IConcreteDiagramElement parentBox)
		{
			Type type = parentBox == null ? RootBoxType : node.SubNodes.Count == 0 ? LeafBoxType : BoxType;
			IModelElement model = ModelElement.CreateModelElementInstance(type ?? BoxType, TargetDiagram.Project, node.Text);
			IConcreteDiagramElement box = model.CreateDiagramElement(node.Bounds);
			box.Bounds = node.Bounds;
			TargetDiagram.AddElement(box);
			node.Tag = box;

			if (parentBox != null)
				AddRelationship(DirectionFromParentToChild ? parentBox : box, DirectionFromParentToChild ? box : parentBox, node.BranchLabel);

			foreach (HierarchyNode subNode in node.SubNodes)
				AddBox(subNode, box);
		}

		private void AddRelationship(IConcreteDiagramElement from, IConcreteDiagramElement to, string label)
		{
			IModelElement model = ModelElement.CreateModelElementInstance(RelationshipType, TargetDiagram.Project, label ?? "");
			if (model is IAbstractRelation relation)
			{
				relation.FromItem = from.ModelElement;
				relation.ToItem = to.ModelElement;
			}
			if (model.CreateDiagramElement() is ConcreteRelation relationElement)
			{
				relationElement.FromItem = from;
				relationElement.ToItem = to;
				relationElement.LineStyle = LineStyle;
				relationElement.UpdatePoints(true);
				TargetDiagram.AddElement(relationElement);
			}
		}
	}
}
