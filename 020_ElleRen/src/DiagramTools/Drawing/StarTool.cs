/*
 * Drawing tool that creates a StarItem in the canvas's project with a fresh unique id, a default
 * name for the DrawingItem type and the value 5 passed to its constructor, then applies the
 * default size.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Drawing
{
    public class StarTool : DrawingTool
    {
        public StarTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override IConcreteDiagramElement CreateNewItem()
        {
            var item = new StarItem(Canvas.Project, Canvas.Project.GenerateUniqueId(), Canvas.Project.GetDefaultName(typeof(DrawingItem)), 5);
            item.SetDefaultSize();
            return item;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(StarItem);
        }

        public override System.Type GetElementType()
        {
            return typeof(AbstractShapeItem);
        }
    }
}
