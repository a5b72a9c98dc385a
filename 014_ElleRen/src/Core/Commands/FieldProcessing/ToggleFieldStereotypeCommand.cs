using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Applies a stereotype to a field, or takes it off when the field has it already; undo puts back the former stereotypes.
    /// </summary>
    public class ToggleFieldStereotypeCommand : StereotypesCommand
    {
        private readonly Stereotype stereotype;

        public ToggleFieldStereotypeCommand(IStereotypableField stereotypable, Stereotype stereotype)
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
