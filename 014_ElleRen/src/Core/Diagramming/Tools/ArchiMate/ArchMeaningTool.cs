/*
 * Canvas tool that creates meaning elements. When no stereotype name is supplied, "motivation" is
 * added as the default. CreateNewEntity turns a newly named model element into its typed diagram
 * element, gives it a default size, and applies the stereotypes before wrapping it in a
 * CreationResult.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Physical.Ecosystem;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    public class ArchMeaningTool : EntityTool<ConcreteArchMeaning>
    {
        public ArchMeaningTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : 
            base(canvas, definition, parameters)
        {
            // A stereotype with an empty Name, for example "", still triggers the "motivation"
            // fallback. A null parameters argument would throw here.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                Stereotypes.Add("motivation");
            }
        }

        public override CreationResult<ConcreteArchMeaning> CreateNewEntity()
        {
            // The name comes from the project's default for ArchMeaning, the same type that
            // GetElementType reports.
            var concrete = (ConcreteArchMeaning)new ArchMeaning(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(ArchMeaning))).CreateTypedDiagramElement();
            concrete.SetDefaultSize();
            // Runs after SetDefaultSize and works on the concrete element, not on the model
            // element.
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchMeaning>(concrete);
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
