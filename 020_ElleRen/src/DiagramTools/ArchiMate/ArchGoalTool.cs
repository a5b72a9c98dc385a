/*
 * Placement tool for ArchiMate goal elements. CreateNewEntity builds an ArchGoal with the
 * project's default ArchGoal name and returns the matching ConcreteArchGoal diagram element.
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
    public class ArchGoalTool : EntityTool<ConcreteArchGoal>
    {
        public ArchGoalTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteArchGoal CreateNewEntity()
        {
            var element = new ArchGoal(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchGoal))).CreateTypedDiagramElement(RectangleF.Empty);
            // Without this step the element would keep the zero-sized RectangleF.Empty bounds it
            // was created with.
            element.SetDefaultSize();

            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchGoal);
        }

        public override Type GetElementType()
        {
            return typeof(ArchGoal);
        }


    }
}
