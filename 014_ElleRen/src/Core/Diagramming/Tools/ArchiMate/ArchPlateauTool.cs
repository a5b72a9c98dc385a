/*
 * Canvas tool that creates plateau elements. This is the only tool among these whose fallback
 * stereotype is "implementation", which is added when no stereotype name is supplied.
 * CreateNewEntity names a new model element, converts it to its typed diagram element, gives it a
 * default size and applies the stereotypes.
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
    public class ArchPlateauTool : EntityTool<ConcreteArchPlateau>
    {
        public ArchPlateauTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : 
            base(canvas, definition, parameters)
        {
            // For example, a Stereotype whose Name is "" still gets "implementation" added. A null
            // parameters argument throws here.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                Stereotypes.Add("implementation");
            }
        }

        public override CreationResult<ConcreteArchPlateau> CreateNewEntity()
        {
            // The default name is looked up for ArchPlateau. The cast throws if the created
            // element is not a ConcreteArchPlateau.
            var concrete = (ConcreteArchPlateau)new ArchPlateau(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(ArchPlateau))).CreateTypedDiagramElement();
            concrete.SetDefaultSize();
            // The stereotypes go onto the concrete element after it has been sized.
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchPlateau>(concrete);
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
