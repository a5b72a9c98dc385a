/*
 * Creates ArchiMate requirement elements for a canvas, defaulting their stereotype to
 * "motivation". CreateNewEntity names the new model element through the project, makes its diagram
 * element, sizes it and then applies the tool's stereotypes.
 */
using System;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchRequirementTool : EntityTool<ConcreteArchRequirement>
    {
        public ArchRequirementTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
            // A null stereotype and a stereotype with a null or empty name both count as missing,
            // so either one falls back to "motivation".
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                this.Stereotypes.Add("motivation");
            }
        }

        public override CreationResult<ConcreteArchRequirement> CreateNewEntity()
        {
            var newElement = new ArchRequirement(this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(ArchRequirement), null));

            var concrete = newElement.CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            concrete.SetDefaultSize();
            // Stereotypes go onto the sized diagram element, not onto the model element.
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchRequirement>(concrete);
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
