/*
 * Places plain text items. CreateNewItem builds a TextItem in the canvas's project with a fresh
 * unique id, a default name for TextItem and the default size. GetDefaultCommand moves the item to
 * the given location and wraps it in a CreateCommand for the current diagram, with the configured
 * default visibility. The element type is reported as AbstractShapeItem, while the concrete type
 * is TextItem.
 */
using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Properties;

namespace ElleRen.DiagramTools.Drawing
{
    public class TextTool : DiagramItemTool
    {
        public TextTool(CanvasProcessor canvas)
            : base(canvas)
        { }

        public override IConcreteDiagramElement CreateNewItem()
        {
            var item = new TextItem(Canvas.Project, Canvas.Project.GenerateUniqueId(), Canvas.Project.GetDefaultName(typeof(TextItem)));
            item.SetDefaultSize();
            return item;
        }

        public override Command GetDefaultCommand(PointF location, IConcreteDiagramElement overItem)
        {
            IConcreteDiagramElement item = CreateNewItem();
            item.Location = location;
            return new CreateCommand(item, Canvas.Diagram, Settings.Default.DefaultElementProjectVisibility);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(TextItem);
        }

        public override System.Type GetElementType()
        {
            return typeof(AbstractShapeItem);
        }
    }
}
