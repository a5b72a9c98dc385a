/*
 * Creates interruptible activity regions. CreateNewEntity builds a UmlInterruptibleActivityRegion
 * in the canvas project under the project's default name for the type. It returns the typed
 * diagram element made from RectangleF.Empty without sizing it. GetElementType and
 * GetConcreteElementType report the model type and the element type.
 */
using System;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Uml
{
    public class InterruptibleActivityRegionTool : EntityTool<ConcreteUmlInterruptibleActivityRegion> 
    {
        public InterruptibleActivityRegionTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteUmlInterruptibleActivityRegion CreateNewEntity()
        {
            return new UmlInterruptibleActivityRegion(
                Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(UmlInterruptibleActivityRegion))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
        }

        public override Type GetElementType()
        {
            return typeof(UmlInterruptibleActivityRegion);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlInterruptibleActivityRegion);
        }
    }
}
