/*
 * Creates an actor for the canvas's project, named without a stereotype, and sizes its typed
 * diagram element to the default. It returns the element wrapped in a CreationResult. The
 * definition and parameters are only passed on to the base tool.
 */
using System;

using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Canvas;

namespace ElleRen.Core.Diagramming.Tools.Uml
{
    public class ActorTool
        : EntityTool<ConcreteUmlActor>
    {
        public ActorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        { }

        #region ITool Members
        public override CreationResult<ConcreteUmlActor> CreateNewEntity()
        {
            // CreateTypedDiagramElement supplies the ConcreteUmlActor, so no cast is needed.
            ConcreteUmlActor newActor = new UmlActor(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlActor), null)).CreateTypedDiagramElement();
            newActor.SetDefaultSize();

            return new CreationResult<ConcreteUmlActor>(newActor);
        }

        public override Type GetElementType()
        {
            return typeof(UmlActor);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlActor);
        }
        #endregion
    }
}
