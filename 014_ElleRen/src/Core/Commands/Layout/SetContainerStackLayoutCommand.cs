using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Sets the offset of the stack layouts of containers and whether they adjust the sizes of the
    /// elements and fit them all in; undo gives back the former layouts.
    /// </summary>
    public class SetContainerStackLayoutCommand : ContainerLayoutSettingsCommand
    {
        private readonly int offset;
        private readonly bool adjustElementSizes;
        private readonly bool fitAllElements;

        public SetContainerStackLayoutCommand(IEnumerable<ConcreteDiagramElementBase> containers, int offset, bool adjustElementSizes, bool fitAllElements)
            : base(containers)
        {
            this.offset = offset;
            this.adjustElementSizes = adjustElementSizes;
            this.fitAllElements = fitAllElements;
        }

        protected override bool Change(ContainerLayout layout)
        {
            if (!(layout is StackLayout stack))
                return false;
            stack.Offset = offset;
            stack.AdjustElementSizes = adjustElementSizes;
            stack.FitAllElements = fitAllElements;
            return true;
        }
    }
}
