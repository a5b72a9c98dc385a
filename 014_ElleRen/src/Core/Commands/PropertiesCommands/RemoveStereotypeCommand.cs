using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Takes a stereotype off an element; undo puts back the former stereotypes.
    /// </summary>
    public class RemoveStereotypeCommand : StereotypesCommand
    {
        private readonly Stereotype stereotype;

        public RemoveStereotypeCommand(IStereotypableElement stereotypable, Stereotype stereotype)
            : base(stereotypable)
        {
            this.stereotype = stereotype;
        }

        protected override void Change()
        {
            Stereotypable.RemoveStereotype(stereotype);
        }
    }
}
