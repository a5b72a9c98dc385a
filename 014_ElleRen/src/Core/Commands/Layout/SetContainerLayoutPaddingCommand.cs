using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Sets the padding of the layouts of containers; undo gives back the former layouts.
    /// </summary>
    public class SetContainerLayoutPaddingCommand : ContainerLayoutSettingsCommand
    {
        private readonly Padding padding;

        public SetContainerLayoutPaddingCommand(IEnumerable<ConcreteDiagramElementBase> containers, Padding padding)
            : base(containers)
        {
            this.padding = padding;
        }

        protected override bool Change(ContainerLayout layout)
        {
            layout.Padding = padding;
            return true;
        }
    }
}
