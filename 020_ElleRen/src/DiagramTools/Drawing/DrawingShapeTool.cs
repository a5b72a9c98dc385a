/*
 * Drawing tool for simple shapes of one ShapeType. CreateNewItem builds a SimpleShape of the
 * tool's current shape type with a fresh unique id and a default name for the DrawingItem type,
 * then applies the default size. GetElement returns a new shape on each call. Changing ShapeType
 * after construction affects every item created afterwards.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Drawing
{
    public class DrawingShapeTool : DrawingTool
    {
        private ShapeType shapeType;
        public ShapeType ShapeType
        {
            get { return shapeType; }
            set { shapeType = value; }
        }

        public DrawingShapeTool(CanvasProcessor canvas, ShapeType shapeType)
            : base(canvas)
        {
            this.shapeType = shapeType;
        }

        public override void PenDown(PenEventArgs e)
        {
            base.PenDown(e);
        }

        public override IConcreteDiagramElement CreateNewItem()
        {
            var item = new SimpleShape(Canvas.Project, shapeType, Canvas.Project.GenerateUniqueId(), Canvas.Project.GetDefaultName(typeof(DrawingItem)));
            item.SetDefaultSize();
            return item;
        }

        public override IConcreteDiagramElement GetElement()
        {
            return CreateNewItem();
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(SimpleShape);
        }

        public override System.Type GetElementType()
        {
            return typeof(AbstractShapeItem);
        }
    }
}
