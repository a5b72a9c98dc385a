/*
 * Creates UML expansion regions. CreateNewEntity builds a UmlExpansionRegion in the canvas project
 * under the default name for its type and returns its typed diagram element. The two type methods
 * report the model type and the element type.
 */
using System;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    public class ExpansionRegionTool : EntityTool<ConcreteUmlExpansionRegion> 
    {
        public ExpansionRegionTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteUmlExpansionRegion CreateNewEntity()
        {
            // The element is returned without a SetDefaultSize call.
            return new UmlExpansionRegion(
                Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(UmlExpansionRegion))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
        }

        public override Type GetElementType()
        {
            return typeof(UmlExpansionRegion);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlExpansionRegion);
        }
    }
}
