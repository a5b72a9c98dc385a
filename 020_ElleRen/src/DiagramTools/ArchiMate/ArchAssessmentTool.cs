using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
    /// <summary>
    /// Places an assessment element at its default size.
    /// </summary>
    public class ArchAssessmentTool : EntityTool<ConcreteArchAssessment>
    {
        public ArchAssessmentTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }
                
        public override ConcreteArchAssessment CreateNewEntity()
        {
            // The new assessment takes the project's default name for its type, so repeated
            // placements are named by the project.
            ConcreteArchAssessment element = new ArchAssessment(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchAssessment))).CreateTypedDiagramElement();
            element.SetDefaultSize();
            return element;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchAssessment);
        }

        public override Type GetElementType()
        {
            return typeof(ArchAssessment);
        }
    }
}
