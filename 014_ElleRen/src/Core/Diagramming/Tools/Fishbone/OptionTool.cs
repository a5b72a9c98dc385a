/*
 * Creates fishbone options for a canvas: an Option model element, named with the project's default
 * name for Option, becomes a typed diagram element, and the two type getters report that Option
 * and ConcreteOption pair.
 */
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Fishbone;
using ElleRen.Core.Diagramming.Canvas;

namespace ElleRen.Core.Diagramming.Tools.Fishbone
{
  public class OptionTool : EntityTool<ConcreteOption>
  {
    public OptionTool(CanvasProcessor canvas, ToolDefinition definition,
        ToolParameters parameters)
      : base(canvas, definition, parameters)
    {
    }

    public override CreationResult<ConcreteOption> CreateNewEntity()
    {
      ConcreteOption option = new Option(Canvas.Project,
          Canvas.Project.GetDefaultName(typeof (Option), null)).
          CreateTypedDiagramElement(
          System.Drawing.RectangleF.Empty);
      // The element was built from RectangleF.Empty, which has zero width and height, so this call
      // is what gives it a size.
      option.SetDefaultSize();
      return new CreationResult<ConcreteOption>(option);
    }

    public override System.Type GetConcreteElementType()
    {
      return typeof (ConcreteOption);
    }

    public override System.Type GetElementType()
    {
      return typeof (Option);
    }
  }
}
