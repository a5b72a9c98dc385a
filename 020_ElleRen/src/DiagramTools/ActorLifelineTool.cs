/*
 * Creates a lifeline by naming a new UmlActor and wrapping it in a ConcreteUmlActorLifeline. The
 * model type reported is therefore UmlActor, while the diagram type is the lifeline.
 */
using System;

using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools
{
    public class ActorLifelineTool
        : EntityTool<ConcreteUmlActorLifeline>
    {
        public ActorLifelineTool(CanvasProcessor canvas)
            : base(canvas)
        { }

        #region ITool Members
        public override ConcreteUmlActorLifeline CreateNewEntity()
        {
            // No default size is set here, unlike the tools that call SetDefaultSize.
            UmlActor newUmlActor = new UmlActor(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlActor), null));

            return new ConcreteUmlActorLifeline(newUmlActor);
        }

        public override Type GetElementType()
        {
            return typeof(UmlActor);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlActorLifeline);
        }
        #endregion
    }
}
