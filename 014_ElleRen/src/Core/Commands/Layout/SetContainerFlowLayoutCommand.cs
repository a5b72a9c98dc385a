using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Sets the offsets between the elements and between the lines of the flow layouts of containers;
    /// undo gives back the former layouts.
    /// </summary>
    public class SetContainerFlowLayoutCommand : ContainerLayoutSettingsCommand
    {
        private readonly int offset;
        private readonly int lineOffset;

        public SetContainerFlowLayoutCommand(IEnumerable<ConcreteDiagramElementBase> containers, int offset, int lineOffset)
            : base(containers)
        {
            this.offset = offset;
            this.lineOffset = lineOffset;
        }

        protected override bool Change(ContainerLayout layout)
        {
            if (!(layout is FlowLayout flow))
                return false;
            flow.Offset = offset;
            flow.LineOffset = lineOffset;
            return true;
        }
    }
}
