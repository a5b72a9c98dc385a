using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Applies a stereotype to an element, or takes it off when the element has it already; undo puts back the former stereotypes.
    /// </summary>
    public class ToggleStereotypeCommand : StereotypesCommand
    {
        private readonly Stereotype stereotype;

        public ToggleStereotypeCommand(IStereotypableElement stereotypable, Stereotype stereotype)
            : base(stereotypable)
        {
            this.stereotype = stereotype;
        }

        protected override void Change()
        {
            if (Stereotypable.Stereotypes.Contains(stereotype))
                Stereotypable.RemoveStereotype(stereotype);
            else
                Stereotypable.AddStereotype(stereotype);
        }
    }
}
