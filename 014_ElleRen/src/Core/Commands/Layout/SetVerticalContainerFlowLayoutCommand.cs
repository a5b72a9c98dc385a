using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Sets whether the directional flow layouts of containers fill columns instead of rows; undo gives
    /// back the former layouts.
    /// </summary>
    public class SetVerticalContainerFlowLayoutCommand : ContainerLayoutSettingsCommand
    {
        private readonly bool isVertical;

        public SetVerticalContainerFlowLayoutCommand(IEnumerable<ConcreteDiagramElementBase> containers, bool isVertical)
            : base(containers)
        {
            this.isVertical = isVertical;
        }

        protected override bool Change(ContainerLayout layout)
        {
            if (!(layout is IDirectionalFlowLayout flow))
                return false;
            flow.IsVertical = isVertical;
            return true;
        }
    }
}
