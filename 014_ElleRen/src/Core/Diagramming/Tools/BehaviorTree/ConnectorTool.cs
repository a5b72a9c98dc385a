/*
 * Lets the canvas draw behavior-tree connectors. CreateRelationship builds a Connector in the
 * canvas's project, applies this tool's stereotype to it and returns its diagram element, cast to
 * ConcreteRelation.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.BehaviorTrees;


namespace ElleRen.Core.Diagramming.Tools.BehaviorTree
{
	public class ConnectorTool : RelationTool
	{
		public ConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		public override ConcreteRelation CreateRelationship()
		{
			// The connector is created with an empty name; the entity tools in this folder use the
			// project's default name instead.
			Connector connector = new Connector(Canvas.Project, "");
			AddStereotypeTo(connector);
			return (ConcreteRelation)connector.CreateDiagramElement();
		}

		protected override bool CanBeItemInRelation(IModelElement item)
		{
			// Either end of a connector must be a model element implementing INode; anything else
			// is refused.
			return item is INode;
		}

		public override bool IsSymmetric()
		{
			return false;
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteConnector);
		}

		public override Type GetElementType()
		{
			return typeof(Connector);
		}
	}
}
