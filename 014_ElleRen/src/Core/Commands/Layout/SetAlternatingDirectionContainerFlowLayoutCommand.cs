using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Sets whether the directional flow layouts of containers turn their direction on each line; undo
    /// gives back the former layouts.
    /// </summary>
    public class SetAlternatingDirectionContainerFlowLayoutCommand : ContainerLayoutSettingsCommand
    {
        private readonly bool alternateFlowDirection;

        public SetAlternatingDirectionContainerFlowLayoutCommand(IEnumerable<ConcreteDiagramElementBase> containers, bool alternateFlowDirection)
            : base(containers)
        {
            this.alternateFlowDirection = alternateFlowDirection;
        }

        protected override bool Change(ContainerLayout layout)
        {
            if (!(layout is IDirectionalFlowLayout flow))
                return false;
            flow.AlternateFlowDirection = alternateFlowDirection;
            return true;
        }
    }
}
