/*
 * Places formatted-text items. CreateNewItem builds a FormattedTextItem in the canvas's project
 * with a fresh unique id, a default name requested for the TextItem type and the default size.
 * GetDefaultCommand moves such an item to the given location and wraps it in a CreateCommand for
 * the current diagram, with the configured default project visibility. The element type reported
 * is AbstractFormattedTextItem.
 */
using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Properties;

namespace ElleRen.DiagramTools.Drawing
{
    public class FormattedTextTool : DiagramItemTool
    {
        public FormattedTextTool(CanvasProcessor canvas)
            : base(canvas)
        { }

        public override IConcreteDiagramElement CreateNewItem()
        {
            var item = new FormattedTextItem(Canvas.Project, Canvas.Project.GenerateUniqueId(), Canvas.Project.GetDefaultName(typeof(TextItem)));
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
            return typeof(FormattedTextItem);
        }

        public override System.Type GetElementType()
        {
            return typeof(AbstractFormattedTextItem);
        }
    }
}
