/*
 * Creates duration-constraint views the same way. A UmlDurationConstraint is named from the
 * project's default for its type and the tool's stereotype, then wrapped in a
 * ConcreteUmlDurationConstraint sized to its default.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools
{
    public class DurationConstraintTool : EntityTool<ConcreteUmlDurationConstraint>
    {
        public DurationConstraintTool(CanvasProcessor canvas) : base(canvas)
        {
        }

        public DurationConstraintTool(CanvasProcessor canvas, string stereotype) : base(canvas)
        {
            // Kept for CreateNewEntity, which passes it to the default-name lookup and, when
            // non-empty, adds a stereotype to each new view.
            this.stereotype = stereotype;
        }

        public override ConcreteUmlDurationConstraint CreateNewEntity()
        {
            var constraint = new ConcreteUmlDurationConstraint(
                new UmlDurationConstraint(Canvas.Project,
                    Canvas.Project.GetDefaultName(typeof(UmlDurationConstraint),stereotype)));
            constraint.SetDefaultSize();
            if (!string.IsNullOrEmpty(stereotype))
            {
                constraint.AddStereotype(Stereotype);
            }
            return constraint;
        }

        public override System.Type GetElementType()
        {
            return typeof(UmlDurationConstraint);
        }

        /// <summary>
        /// Reports the view class, paired with the model class from GetElementType.
        /// </summary>
        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlDurationConstraint);
        }

    }
}
