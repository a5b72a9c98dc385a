using System;

using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools
{
    /// <summary>
    /// Creates actor shapes sized to their default before any drag bounds are applied.
    /// </summary>
    public class ActorTool
        : EntityTool<ConcreteUmlActor>
    {
        public ActorTool(CanvasProcessor canvas)
            : base(canvas)
        { }

        #region ITool Members
        public override ConcreteUmlActor CreateNewEntity()
        {
            // No stereotype is passed, so the default name depends only on the actor type.
            ConcreteUmlActor newActor = new UmlActor(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlActor), null)).CreateTypedDiagramElement();
            newActor.SetDefaultSize();

            return newActor;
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
