/*
 * Places art-text items. CreateNewItem builds an ArtTextItem in the canvas's project with a fresh
 * unique id and a default name drawn from the DrawingItem type, then applies its default size.
 * GetDefaultCommand moves such an item to the given location and wraps it in a CreateCommand for
 * the current diagram, using the configured default project visibility.
 */
using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Properties;

namespace ElleRen.DiagramTools.Drawing
{
    public class ArtTextTool : DiagramItemTool
    {
        public ArtTextTool(CanvasProcessor canvas)
            : base(canvas)
        { }

        public override IConcreteDiagramElement CreateNewItem()
        {
            // The default name is requested for DrawingItem, not for ArtTextItem.
            var item = new ArtTextItem(Canvas.Project, Canvas.Project.GenerateUniqueId(), Canvas.Project.GetDefaultName(typeof(DrawingItem)));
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
            return typeof(ArtTextItem);
        }

        public override System.Type GetElementType()
        {
            return typeof(AbstractShapeItem);
        }
    }
}
