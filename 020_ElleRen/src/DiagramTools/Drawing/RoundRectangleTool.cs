/*
 * Drawing tool that creates a RoundedRectangleItem with a fresh unique id, a default name for its
 * own type and the default size. The value 10 is passed to the item's constructor unchanged.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Drawing
{
    public class RoundRectangleTool : DrawingTool
    {
        public RoundRectangleTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override IConcreteDiagramElement CreateNewItem()
        {
            var item = new RoundedRectangleItem(Canvas.Project, Canvas.Project.GenerateUniqueId(), Canvas.Project.GetDefaultName(typeof(RoundedRectangleItem)), 10);
            item.SetDefaultSize();
            return item;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(RoundedRectangleItem);
        }

        public override System.Type GetElementType()
        {
            return typeof(AbstractShapeItem);
        }
    }
}
