/*
 * Placement tool for ArchiMate meaning elements. CreateNewEntity makes an ArchMeaning in the
 * canvas project, named by the project's default name for that type, and returns its
 * ConcreteArchMeaning diagram element.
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
    public class ArchMeaningTool : EntityTool<ConcreteArchMeaning>
    {
        public ArchMeaningTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchMeaning CreateNewEntity()
        {
            var element = new ArchMeaning(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchMeaning))).CreateTypedDiagramElement(RectangleF.Empty);
            // Gives real dimensions to an element that still has the zero-sized RectangleF.Empty
            // bounds it was created with.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchMeaning);
        }

        public override Type GetElementType()
        {
            return typeof(ArchMeaning);
        }


    }
}
