/*
 * Defines a canvas tool that makes state invariant elements. CreateNewEntity asks the canvas's
 * project for a default name, which depends on the stereotype. It wraps a new model object in its
 * concrete diagram type, sizes it, and adds the stereotype only when one was set. The getters
 * report the model and concrete types.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Base;
using ElleRen.Core.Styles;
using ElleRen.Canvas;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Edges;

namespace ElleRen.DiagramTools
{
    public class StateInvariantTool : EntityTool<ConcreteUmlStateInvariant>
    {
        public StateInvariantTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public StateInvariantTool(CanvasProcessor canvas, string stereotype)
            : base(canvas)
        {
            // Kept for the tool's lifetime, so each created invariant gets the same
            // stereotype-based name lookup and tag.
            base.stereotype = stereotype;
        }

        public override ConcreteUmlStateInvariant CreateNewEntity()
        {
            ConcreteUmlStateInvariant concreteI = new ConcreteUmlStateInvariant(new UmlStateInvariant(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlStateInvariant), stereotype)));
            concreteI.SetDefaultSize();
            // A null or empty stereotype skips tagging, but it still reaches the name lookup
            // above.
            if (!string.IsNullOrEmpty(stereotype))
            {
                concreteI.AddStereotype(this.Stereotype);
            }
            return concreteI;
        }

        public override Type GetElementType()
        {
            return typeof(UmlStateInvariant);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlStateInvariant);
        }
    }
}
