/*
 * Defines the tool that draws an ArchFlow relationship whose two ends must both be ArchiMate
 * entities. Unlike the node tools in this folder, its constructor adds no default stereotype.
 * CreateRelationship builds an unnamed ArchFlow, casts its diagram element to ConcreteRelation and
 * passes it through AddStereotypeTo.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.DiagramItems.Archimate.Relationships;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Storage;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate;

public class ArchFlowTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : RelationTool(canvas, definition, parameters)
{
	#region Methods

	public override ConcreteRelation? CreateRelationship()
	{
		// The explicit cast throws if CreateDiagramElement returns anything other than a
		// ConcreteRelation, so this method never returns null despite its nullable return type.
		var newRelation = (ConcreteRelation)new ArchFlow(Canvas.Project, "").CreateDiagramElement(RectangleF.Empty);

		AddStereotypeTo(newRelation);

		return newRelation;
	}

	/// <summary>
	/// Any item that does not implement IArchEntity is rejected as an end of the flow.
	/// </summary>
	protected override bool CanBeItemInRelation(IModelElement item)
	{
		return item is IArchEntity;
	}

	public override bool IsSymmetric()
	{
		return false;
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteArchFlow);
	}

	public override Type GetElementType()
	{
		return typeof(ArchFlow);
	}

	#endregion
}
