using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Sets one color of the items' backgrounds: colorIndex 0 is the first color, 1 the second
    /// color of a gradient.
    /// </summary>
    public class ChangeBackgroundColorCommand : ItemStyleChangeCommand
    {
        private readonly Color color;
        private readonly int colorIndex;

        public ChangeBackgroundColorCommand(List<ConcreteDiagramItem> items, Color color, int colorIndex)
            : base(items)
        {
            this.color = color;
            this.colorIndex = colorIndex;
        }

        protected override void ChangeStyle(ItemStyle style)
        {
            style.Background.SetColor(colorIndex, color);
        }
    }
}
