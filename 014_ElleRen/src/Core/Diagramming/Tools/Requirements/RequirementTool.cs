/*
 * Supplies the entity tool that places requirement elements on the canvas, building each from the
 * canvas project and reporting the model and diagram types it produces.
 */
using ElleRen.Core.DiagramItems.Requirements;
using ElleRen.Core.Diagramming.Tools.Base;
using System;
using System.Linq;

namespace ElleRen.Core.Diagramming.Tools.Requirements
{
    public class RequirementTool : EntityTool<ConcreteRequirementElement>
    {
        public RequirementTool(Diagramming.Canvas.CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteRequirementElement> CreateNewEntity()
        {
            // The default name is requested with the first stereotype, or null when there is none,
            // and the diagram element starts with empty bounds.
            var element = new RequirementElement(Canvas.Project, Canvas.Project.GetDefaultName(typeof(RequirementElement), stereotypes.FirstOrDefault())).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            AddStereotypeTo(element);
            return new CreationResult<ConcreteRequirementElement>(element);
        }

        /// <summary>
        /// Reports the diagram element type, while GetElementType below reports the model type.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteRequirementElement);
        }
        public override Type GetElementType()
        {
            return typeof(RequirementElement);
        }
    }
}
