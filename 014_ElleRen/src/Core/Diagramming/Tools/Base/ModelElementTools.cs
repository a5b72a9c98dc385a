using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.UI;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.Base;

/// <summary>
/// An entity tool that places the diagram element of one model element type: the model element is
/// made under the project's default name for its type, given a chance to take the tool's
/// parameters (<see cref="Prepare"/>), and its element gets the default size and the tool's
/// stereotypes. A layer label (an ArchiMate layer, say) is added when the tool is given no
/// stereotype of its own.
/// </summary>
public class ModelEntityTool<TConcrete, TModel> : EntityTool<TConcrete>
	where TConcrete : IConcreteDiagramElement where TModel : IModelElement
{
	private readonly Func<Project, string, TModel> create;

	public ModelEntityTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters,
		Func<Project, string, TModel> create, string defaultStereotype = null)
		: base(canvas, definition, parameters)
	{
		this.create = create;
		if (defaultStereotype != null && (parameters?.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name)))
		{
			Stereotypes.Add((Stereotype)defaultStereotype);
		}
	}

	public override Type GetConcreteElementType() => typeof(TConcrete);

	public override Type GetElementType() => typeof(TModel);

	/// <summary>
	/// Gives the new model element what the tool's parameters say (a chart type, a loop type ...)
	/// before its diagram element is built.
	/// </summary>
	protected virtual void Prepare(TModel item)
	{
	}

	public override CreationResult<TConcrete> CreateNewEntity()
	{
		TModel item = create(Canvas.Project, Canvas.Project.GetDefaultName(typeof(TModel)));
		Prepare(item);
		// Built with empty bounds: the default size is the element's only size until it is placed.
		var element = (TConcrete)item.CreateDiagramElement(RectangleF.Empty);
		element.SetDefaultSize();
		AddStereotypeTo(element);
		return new CreationResult<TConcrete>(element);
	}
}

/// <summary>
/// A relation tool that draws the connector of one model relationship type, made with an empty
/// name and given the tool's stereotypes. Directed unless a subclass says otherwise.
/// </summary>
public class ModelRelationTool<TConcrete, TModel>(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters,
	Func<Project, string, TModel> create) : RelationTool(canvas, definition, parameters)
	where TConcrete : ConcreteRelation where TModel : IModelElement
{
	public override Type GetConcreteElementType() => typeof(TConcrete);

	public override Type GetElementType() => typeof(TModel);

	public override bool IsSymmetric() => false;

	/// <summary>
	/// Gives the new relationship what the tool stands for (a dependency's direction, say) before
	/// its connector is built.
	/// </summary>
	protected virtual void Prepare(TModel item)
	{
	}

	public override ConcreteRelation CreateRelationship()
	{
		TModel item = create(Canvas.Project, "");
		Prepare(item);
		var relation = (TConcrete)item.CreateDiagramElement(RectangleF.Empty);
		AddStereotypeTo(relation);
		return relation;
	}
}

/// <summary>
/// A UI object tool that places the control of one model element type under the project's default
/// name for that type.
/// </summary>
public class ModelUIObjectTool<TConcrete, TModel>(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters,
	Func<Project, string, TModel> create) : UIObjectTool<TConcrete>(canvas, definition, parameters)
	where TConcrete : IConcreteDiagramElement where TModel : IModelElement
{
	public override Type GetConcreteElementType() => typeof(TConcrete);

	public override Type GetElementType() => typeof(TModel);

	protected override TConcrete CreateNewUIObject() =>
		(TConcrete)create(Canvas.Project, Canvas.Project.GetDefaultName(typeof(TModel), (Stereotype)"")).CreateDiagramElement(RectangleF.Empty);
}
