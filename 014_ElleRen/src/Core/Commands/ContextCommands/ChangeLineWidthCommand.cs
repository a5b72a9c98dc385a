using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Sets the width of the items' borders (of a relation, its line).
    /// </summary>
    public class ChangeLineWidthCommand : ItemStyleChangeCommand
    {
        private readonly int lineWidth;

        public ChangeLineWidthCommand(List<ConcreteDiagramItem> items, int lineWidth)
            : base(items)
        {
            this.lineWidth = lineWidth;
        }

        protected override void ChangeStyle(ItemStyle style)
        {
            style.Border.BorderWidth = lineWidth;
        }
    }
}
