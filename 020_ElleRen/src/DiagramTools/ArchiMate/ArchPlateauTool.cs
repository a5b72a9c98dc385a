/*
 * Placement tool for ArchiMate plateau elements. CreateNewEntity makes an ArchPlateau in the
 * canvas project under the project's default ArchPlateau name and returns its typed diagram
 * element.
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
    public class ArchPlateauTool : EntityTool<ConcreteArchPlateau>
    {
        public ArchPlateauTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchPlateau CreateNewEntity()
        {
            var element = new ArchPlateau(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchPlateau))).CreateTypedDiagramElement(RectangleF.Empty);
            // Sizing happens after creation because the bounds start as RectangleF.Empty, a
            // zero-sized box at the origin.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchPlateau);
        }

        public override Type GetElementType()
        {
            return typeof(ArchPlateau);
        }


    }
}
