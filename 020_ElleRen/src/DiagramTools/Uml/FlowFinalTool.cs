/*
 * Creates UML flow finals on the canvas. CreateNewEntity makes a UmlFlowFinal in the canvas
 * project, named with the project's default name for the type. It turns that into a typed diagram
 * element from empty bounds, then gives it its default size before returning it.
 */
using System;
using System.Drawing;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Implements a tool for creating UML flow finals.
    /// </summary>
    class FlowFinalTool : EntityTool<ConcreteUmlFlowFinal>
    {
        public FlowFinalTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteUmlFlowFinal CreateNewEntity()
        {
            ConcreteUmlFlowFinal item = new UmlFlowFinal(Canvas.Project,
               Canvas.Project.GetDefaultName(typeof(UmlFlowFinal))).CreateTypedDiagramElement(RectangleF.Empty);
            item.SetDefaultSize();
            return item;
        }

        public override Type GetElementType()
        {
            return typeof(UmlFlowFinal);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlFlowFinal);
        }
    }
}
