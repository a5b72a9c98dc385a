/*
 * Creates an assessment entity: an ArchAssessment named by the project's default naming for its
 * type, converted to a concrete element with empty bounds, given its default size and returned in
 * a CreationResult.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchAssessmentTool : EntityTool<ConcreteArchAssessment>
    {
        public ArchAssessmentTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }
                
        public override CreationResult<ConcreteArchAssessment> CreateNewEntity()
        {
            ConcreteArchAssessment element = new ArchAssessment(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ArchAssessment))).CreateTypedDiagramElement(RectangleF.Empty);
            // Without this call the element would keep the empty bounds it was created with.
            element.SetDefaultSize();
            return new CreationResult<ConcreteArchAssessment>(element);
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
