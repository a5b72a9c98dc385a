using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Sets whether the directional flow layouts of containers run from bottom to top; undo gives back
    /// the former layouts.
    /// </summary>
    public class SetBottomToTopContainerFlowLayoutCommand : ContainerLayoutSettingsCommand
    {
        private readonly bool isBottomToTop;

        public SetBottomToTopContainerFlowLayoutCommand(IEnumerable<ConcreteDiagramElementBase> containers, bool isBottomToTop)
            : base(containers)
        {
            this.isBottomToTop = isBottomToTop;
        }

        protected override bool Change(ContainerLayout layout)
        {
            if (!(layout is IDirectionalFlowLayout flow))
                return false;
            flow.IsBottomToTop = isBottomToTop;
            return true;
        }
    }
}
