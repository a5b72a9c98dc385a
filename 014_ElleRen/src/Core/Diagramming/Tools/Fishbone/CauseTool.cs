/*
 * Creates fishbone causes for a canvas: a Cause model element, named with the project's default
 * name for Cause, becomes a typed diagram element, and the two type getters report that Cause and
 * ConcreteCause pair.
 */
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Fishbone;
using ElleRen.Core.Diagramming.Canvas;

namespace ElleRen.Core.Diagramming.Tools.Fishbone
{
  public class CauseTool : EntityTool<ConcreteCause>
  {
    public CauseTool(CanvasProcessor canvas, ToolDefinition definition,
        ToolParameters parameters)
      : base(canvas, definition, parameters)
    {
    }

    public override CreationResult<ConcreteCause> CreateNewEntity()
    {
      ConcreteCause cause = new Cause(Canvas.Project,
          Canvas.Project.GetDefaultName(typeof (Cause), null)).
          CreateTypedDiagramElement(
          System.Drawing.RectangleF.Empty);
      // The element was built from RectangleF.Empty, which has zero width and height, so this call
      // is what gives it a size.
      cause.SetDefaultSize();
      return new CreationResult<ConcreteCause>(cause);
    }

    public override System.Type GetConcreteElementType()
    {
      return typeof (ConcreteCause);
    }

    public override System.Type GetElementType()
    {
      return typeof (Cause);
    }
  }
}
