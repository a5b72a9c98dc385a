/*
 * Defines a canvas tool that makes concurrent sequence elements. CreateNewEntity asks the canvas's
 * project for a default name, which depends on the stereotype. It wraps a new model object in its
 * concrete diagram type, sizes it, and tags it with the stereotype only when one was set. The two
 * getters report the model type and the concrete type the tool produces.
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
    public class SequenceConcurrentTool : EntityTool<ConcreteUmlSequenceConcurrent>
    {
        public SequenceConcurrentTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public SequenceConcurrentTool(CanvasProcessor canvas, string stereotype)
            : base(canvas)
        {
            // Set at construction, before any entity is made, so every CreateNewEntity call uses
            // it for both the default name and the stereotype tag.
            base.stereotype = stereotype;
        }

        public override ConcreteUmlSequenceConcurrent CreateNewEntity()
        {
            // The model object is built first and handed to the concrete wrapper's constructor.
            ConcreteUmlSequenceConcurrent concreteI = new ConcreteUmlSequenceConcurrent(new UmlSequenceConcurrent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlSequenceConcurrent), stereotype)));
            concreteI.SetDefaultSize();
            if (!string.IsNullOrEmpty(stereotype))
            {
                concreteI.AddStereotype(this.Stereotype);
            }
            return concreteI;
        }

        public override Type GetElementType()
        {
            return typeof(UmlSequenceConcurrent);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlSequenceConcurrent);
        }
    }
}
