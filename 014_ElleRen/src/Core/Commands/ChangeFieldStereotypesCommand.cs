using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets the stereotypes applied to a field; undo puts back the former stereotype instances.
    /// </summary>
    public class ChangeFieldStereotypesCommand : StereotypesCommand
    {
        private readonly List<Stereotype> stereotypes;

        public ChangeFieldStereotypesCommand(IStereotypableField stereotypable, List<Stereotype> stereotypes)
            : base(stereotypable)
        {
            this.stereotypes = stereotypes;
        }

        protected override void Change()
        {
            Stereotypable.SetStereotypes(stereotypes);
        }
    }
}
