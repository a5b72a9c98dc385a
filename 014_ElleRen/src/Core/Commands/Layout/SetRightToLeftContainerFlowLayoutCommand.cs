using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Sets whether the directional flow layouts of containers run from right to left; undo gives back
    /// the former layouts.
    /// </summary>
    public class SetRightToLeftContainerFlowLayoutCommand : ContainerLayoutSettingsCommand
    {
        private readonly bool isRightToLeft;

        public SetRightToLeftContainerFlowLayoutCommand(IEnumerable<ConcreteDiagramElementBase> containers, bool isRightToLeft)
            : base(containers)
        {
            this.isRightToLeft = isRightToLeft;
        }

        protected override bool Change(ContainerLayout layout)
        {
            if (!(layout is IDirectionalFlowLayout flow))
                return false;
            flow.IsRightToLeft = isRightToLeft;
            return true;
        }
    }
}
