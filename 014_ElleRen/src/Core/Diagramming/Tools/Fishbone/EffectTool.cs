/*
 * Creates fishbone effects for a canvas: an Effect model element, named with the project's default
 * name for Effect, becomes a typed diagram element, and the two type getters report that Effect
 * and ConcreteEffect pair.
 */
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Fishbone;
using ElleRen.Core.Diagramming.Canvas;

namespace ElleRen.Core.Diagramming.Tools.Fishbone
{
  public class EffectTool : EntityTool<ConcreteEffect>
  {
    public EffectTool(CanvasProcessor canvas, ToolDefinition definition,
        ToolParameters parameters)
      : base(canvas, definition, parameters)
    {
    }

    public override CreationResult<ConcreteEffect> CreateNewEntity()
    {
      ConcreteEffect effect = new Effect(Canvas.Project,
          Canvas.Project.GetDefaultName(typeof (Effect), null)).
          CreateTypedDiagramElement(
          System.Drawing.RectangleF.Empty);
      // The element was built from RectangleF.Empty, which has zero width and height, so this call
      // is what gives it a size.
      effect.SetDefaultSize();
      return new CreationResult<ConcreteEffect>(effect);
    }

    public override System.Type GetConcreteElementType()
    {
      return typeof (ConcreteEffect);
    }

    public override System.Type GetElementType()
    {
      return typeof (Effect);
    }
  }
}
