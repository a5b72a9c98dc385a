/*
 * Defines a canvas tool that makes swimlanes. CreateNewEntity builds a swimlane model object in
 * the canvas's project, takes the concrete element it creates from an empty rectangle, gives that
 * element a default size, and returns it. The getters name both types.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Base;
using ElleRen.Core.Styles;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Edges;

namespace ElleRen.DiagramTools
{
    public class SwimlaneTool : EntityTool<ConcreteUmlSwimlane>
    {
        public SwimlaneTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteUmlSwimlane CreateNewEntity()
        {
            ConcreteUmlSwimlane concreteI = new UmlSwimlane(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlSwimlane), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            // Needed because the element was created from an empty rectangle.
            concreteI.SetDefaultSize();
            return concreteI;
        }

        public override Type GetElementType()
        {
            return typeof(UmlSwimlane);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlSwimlane);
        }
    }
}
