/*
 * Canvas tool for drawing wires. It builds a Wire model element with stereotypes added and returns
 * its diagram element as a relation. Only items that implement ICircuitDiagramItem are accepted as
 * ends, and the relation is reported as not symmetric.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class WireTool :
	RelationTool
{
	public WireTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) :
		base( canvas, definition, parameters )
	{
	}

	public override ConcreteRelation CreateRelationship()
	{
		// Unlike the entity tools, the wire is not named through GetDefaultName.
		var wire = new Wire(this.Canvas.Project, "");
		this.AddStereotypeTo(wire);

		// Stereotypes are added to the model before its diagram element is made. The cast throws
		// if that element is not a ConcreteRelation.
		return (ConcreteRelation)wire.CreateDiagramElement(RectangleF.Empty);
	}

	protected override bool CanBeItemInRelation( IModelElement item )
	{
		return item is ICircuitDiagramItem;
	}
	public override bool IsSymmetric()
	{
		return false;
	}

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteWire);
    }

    public override Type GetElementType()
    {
        return typeof(Wire);
    }
}
