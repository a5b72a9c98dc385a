/*
 * Defines a canvas tool that makes sequence coregion elements. CreateNewEntity asks the canvas's
 * project for a default name, which depends on the stereotype. It wraps a new model object in its
 * concrete diagram type, sizes it, and adds the stereotype only when one was set. The two getters
 * report the model type and the concrete type the tool produces.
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
    public class SequenceCoregionTool : EntityTool<ConcreteUmlSequenceCoregion>
    {
        public SequenceCoregionTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public SequenceCoregionTool(CanvasProcessor canvas, string stereotype)
            : base(canvas)
        {
            // Set at construction, so each later CreateNewEntity call uses it for the default name
            // and the stereotype tag.
            base.stereotype = stereotype;
        }

        public override ConcreteUmlSequenceCoregion CreateNewEntity()
        {
            ConcreteUmlSequenceCoregion concreteI = new ConcreteUmlSequenceCoregion(new UmlSequenceCoregion(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlSequenceCoregion), stereotype)));
            concreteI.SetDefaultSize();
            // With the one-argument constructor the stereotype stays unset, so no tag is added.
            if (!string.IsNullOrEmpty(stereotype))
            {
                concreteI.AddStereotype(this.Stereotype);
            }
            return concreteI;
        }

        public override Type GetElementType()
        {
            return typeof(UmlSequenceCoregion);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlSequenceCoregion);
        }
    }
}
