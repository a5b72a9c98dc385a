/*
 * Placement tool for ArchiMate principle elements. CreateNewEntity creates an ArchPrinciple named
 * by the project's default-name lookup for ArchPrinciple and returns its ConcreteArchPrinciple
 * diagram element.
 */
using System;
using System.Drawing;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.Projecting;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.ArchiMate
{
    public class ArchPrincipleTool : EntityTool<ConcreteArchPrinciple>
    {
        public ArchPrincipleTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchPrinciple CreateNewEntity()
        {
            var element = new ArchPrinciple(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchPrinciple))).CreateTypedDiagramElement(RectangleF.Empty);
            // Without this call the element would keep the zero width and height of the
            // RectangleF.Empty it was created from.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchPrinciple);
        }

        public override Type GetElementType()
        {
            return typeof(ArchPrinciple);
        }


    }
}
