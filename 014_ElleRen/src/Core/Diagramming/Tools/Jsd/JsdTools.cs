/*
 * Supplies the tools that add new elements to a diagram. Five entity tools each build one kind of
 * model object named by the project's GetDefaultName, create its typed diagram element with empty
 * bounds, call SetDefaultSize on it and return it in a CreationResult. Three relation tools build
 * a model relation with an empty name, pass it to AddStereotypeTo and return its diagram element
 * cast to ConcreteRelation. Each tool pairs a model type from GetElementType with a concrete
 * element type from GetConcreteElementType.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Jsd;

/// <summary>
/// Constructor arguments go unchanged to EntityTool, whose generic argument fixes the type of
/// CreationResult that CreateNewEntity must return.
/// </summary>
public class JsdEntityTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: EntityTool<ConcreteJsdEntity>(canvas, definition, parameters)
{
	public override Type GetConcreteElementType() => typeof(ConcreteJsdEntity);
	/// <summary>
	/// This is the same type whose default name CreateNewEntity requests, so the reported model
	/// type and the naming agree.
	/// </summary>
	public override Type GetElementType() => typeof(Entity);

	public override CreationResult<ConcreteJsdEntity> CreateNewEntity()
	{
		// The element starts with RectangleF.Empty bounds, so it has no size of its own until the
		// next call.
		var e = new Entity(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Entity))).CreateTypedDiagramElement(RectangleF.Empty);
		// SetDefaultSize runs only after the element exists and before it is wrapped, so the
		// CreationResult never carries the empty bounds it was created with.
		e.SetDefaultSize();
		return new CreationResult<ConcreteJsdEntity>(e);
	}
}

public class ProcessTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: EntityTool<ConcreteProcess>(canvas, definition, parameters)
{
	public override Type GetConcreteElementType() => typeof(ConcreteProcess);
	public override Type GetElementType() => typeof(Process);

	public override CreationResult<ConcreteProcess> CreateNewEntity()
	{
		// Built the same way as an Entity, with the default name asked for typeof(Process).
		var e = new Process(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Process))).CreateTypedDiagramElement(RectangleF.Empty);
		e.SetDefaultSize();
		return new CreationResult<ConcreteProcess>(e);
	}
}

public class DataStreamTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: EntityTool<ConcreteDataStream>(canvas, definition, parameters)
{
	public override Type GetConcreteElementType() => typeof(ConcreteDataStream);
	public override Type GetElementType() => typeof(DataStream);

	public override CreationResult<ConcreteDataStream> CreateNewEntity()
	{
		// The default name comes from typeof(DataStream), matching GetElementType.
		var e = new DataStream(Canvas.Project, Canvas.Project.GetDefaultName(typeof(DataStream))).CreateTypedDiagramElement(RectangleF.Empty);
		e.SetDefaultSize();
		return new CreationResult<ConcreteDataStream>(e);
	}
}

public class ControlledDataStreamTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: EntityTool<ConcreteControlledDataStream>(canvas, definition, parameters)
{
	public override Type GetConcreteElementType() => typeof(ConcreteControlledDataStream);
	public override Type GetElementType() => typeof(ControlledDataStream);

	public override CreationResult<ConcreteControlledDataStream> CreateNewEntity()
	{
		// The default name comes from typeof(ControlledDataStream), matching GetElementType.
		var e = new ControlledDataStream(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ControlledDataStream))).CreateTypedDiagramElement(RectangleF.Empty);
		e.SetDefaultSize();
		return new CreationResult<ConcreteControlledDataStream>(e);
	}
}

public class StateVectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: EntityTool<ConcreteStateVector>(canvas, definition, parameters)
{
	public override Type GetConcreteElementType() => typeof(ConcreteStateVector);
	public override Type GetElementType() => typeof(StateVector);

	public override CreationResult<ConcreteStateVector> CreateNewEntity()
	{
		// The default name comes from typeof(StateVector), matching GetElementType.
		var e = new StateVector(Canvas.Project, Canvas.Project.GetDefaultName(typeof(StateVector))).CreateTypedDiagramElement(RectangleF.Empty);
		e.SetDefaultSize();
		return new CreationResult<ConcreteStateVector>(e);
	}
}

public class ConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: RelationTool(canvas, definition, parameters)
{
	public override Type GetConcreteElementType() => typeof(ConcreteConnector);
	public override Type GetElementType() => typeof(Connector);
	/// <summary>
	/// Connector reports itself as symmetric, as ConnectionStartTool does, while ConnectionEndTool
	/// does not.
	/// </summary>
	public override bool IsSymmetric() => true;

	public override ConcreteRelation CreateRelationship()
	{
		// Relations get an empty name here, unlike the entity tools, which ask the project for a
		// default name.
		var r = new Connector(Canvas.Project, "");
		// The stereotype is attached to the model relation before its diagram element is created.
		AddStereotypeTo(r);
		// CreateDiagramElement is untyped here, so the explicit cast throws InvalidCastException
		// if the element it returns is not a ConcreteRelation.
		return (ConcreteRelation)r.CreateDiagramElement(RectangleF.Empty);
	}
}

public class ConnectionEndTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: RelationTool(canvas, definition, parameters)
{
	public override Type GetConcreteElementType() => typeof(ConcreteConnectionEnd);
	public override Type GetElementType() => typeof(ConnectionEnd);
	/// <summary>
	/// ConnectionEnd is the only relation tool in this set that reports itself as not symmetric.
	/// </summary>
	public override bool IsSymmetric() => false;

	public override ConcreteRelation CreateRelationship()
	{
		var r = new ConnectionEnd(Canvas.Project, "");
		AddStereotypeTo(r);
		return (ConcreteRelation)r.CreateDiagramElement(RectangleF.Empty);
	}
}

public class ConnectionStartTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: RelationTool(canvas, definition, parameters)
{
	public override Type GetConcreteElementType() => typeof(ConcreteConnectionStart);
	public override Type GetElementType() => typeof(ConnectionStart);
	/// <summary>
	/// ConnectionStart is symmetric, unlike ConnectionEnd.
	/// </summary>
	public override bool IsSymmetric() => true;

	public override ConcreteRelation CreateRelationship()
	{
		var r = new ConnectionStart(Canvas.Project, "");
		AddStereotypeTo(r);
		return (ConcreteRelation)r.CreateDiagramElement(RectangleF.Empty);
	}
}
