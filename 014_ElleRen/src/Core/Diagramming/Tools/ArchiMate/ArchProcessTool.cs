/*
 * Canvas tool that creates process elements. It uses "business" as the default stereotype when the
 * parameters give no stereotype name. CreateNewEntity creates the model element under the
 * project's default name, converts it to its typed diagram element, sets a default size and
 * applies the stereotypes. GetConcreteElementType and GetElementType report the types it produces.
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
    public class ArchProcessTool : EntityTool<ConcreteArchProcess>
    {
        public ArchProcessTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : 
            base(canvas, definition, parameters)
        {
            // A missing stereotype and one with an empty Name, such as "", both cause "business"
            // to be added.
            if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
            {
                Stereotypes.Add("business");
            }
        }

        public override CreationResult<ConcreteArchProcess> CreateNewEntity()
        {
            // Each call creates a new ArchProcess. The cast throws if the typed diagram element is
            // not a ConcreteArchProcess.
            var concrete = (ConcreteArchProcess)new ArchProcess(Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(ArchProcess))).CreateTypedDiagramElement();
            concrete.SetDefaultSize();
            // Stereotypes are applied to the concrete element after sizing.
            AddStereotypeTo(concrete);
            return new CreationResult<ConcreteArchProcess>(concrete);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchProcess);
        }

        public override Type GetElementType()
        {
            return typeof(ArchProcess);
        }
    }
}
