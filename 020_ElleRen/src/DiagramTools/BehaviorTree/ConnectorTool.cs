/*
 * Canvas tool that draws connectors between behavior tree nodes: each new connector starts
 * unnamed, carries the tool's stereotype when one is set, and is returned as its diagram relation.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.BehaviorTree
{
	public class ConnectorTool : RelationTool
	{
		public ConnectorTool(CanvasProcessor canvas) : base(canvas) { }

		public override ConcreteRelation CreateRelationship()
		{
			var connector = new Connector(Canvas.Project, "");

			if (!string.IsNullOrEmpty(Stereotype))
				connector.AddStereotype(Stereotype);

			return (ConcreteRelation)connector.CreateDiagramElement(System.Drawing.RectangleF.Empty);
		}

		/// <summary>
		/// Only items implementing INode can be an end of a connector; any other model element is
		/// refused.
		/// </summary>
		protected override bool  CanBeItemInRelation(IModelElement item)
		{
			return item is INode;
		}

		public override bool IsSymmetric()
		{
			return false;
		}

		public override System.Type GetConcreteElementType()
		{
			return typeof(ConcreteConnector);
		}

		public override System.Type GetElementType()
		{
			return typeof(Connector);
		}
	}
}
