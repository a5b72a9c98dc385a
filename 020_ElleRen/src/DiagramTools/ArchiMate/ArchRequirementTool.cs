/*
 * Placement tool for ArchiMate requirement elements. CreateNewEntity creates an ArchRequirement in
 * the canvas project, named with the project's default ArchRequirement name, and returns its typed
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
    public class ArchRequirementTool : EntityTool<ConcreteArchRequirement>
    {
        public ArchRequirementTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchRequirement CreateNewEntity()
        {
            var element = new ArchRequirement(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchRequirement))).CreateTypedDiagramElement(RectangleF.Empty);
            // Replaces the zero-sized RectangleF.Empty bounds the element was created with, so it
            // does not stay at zero width and height.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchRequirement);
        }

        public override Type GetElementType()
        {
            return typeof(ArchRequirement);
        }


    }
}
