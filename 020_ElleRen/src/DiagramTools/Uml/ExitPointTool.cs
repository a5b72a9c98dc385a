/*
 * Creates UML exit points on the canvas. CreateNewEntity builds a UmlExitPoint in the canvas
 * project under the project's default name for that type, turns it into a typed diagram element
 * and sizes it. The two type methods report the model type and the element type.
 */
using System;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Implements a tool for creating uml exit points.
    /// </summary>
    class ExitPointTool : EntityTool<ConcreteUmlExitPoint>
    {
        public ExitPointTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteUmlExitPoint CreateNewEntity()
        {
            ConcreteUmlExitPoint item = new UmlExitPoint(Canvas.Project,
               Canvas.Project.GetDefaultName(typeof(UmlExitPoint))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            // The element was made from RectangleF.Empty, which is zero wide and zero high, so its
            // size is set here.
            item.SetDefaultSize();
            return item;
        }

        public override Type GetElementType()
        {
            return typeof(UmlExitPoint);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlExitPoint);
        }
    }
}
