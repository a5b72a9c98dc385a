using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Changes one part of the style of each item: every item gets a copy of its style with the
    /// change made, so styles that items share stay as they are; undo gives back the old styles.
    /// </summary>
    public abstract class ItemStyleChangeCommand : GroupCommand<ConcreteDiagramItem>
    {
        private readonly Dictionary<ConcreteDiagramItem, ItemStyle> oldStyles = new Dictionary<ConcreteDiagramItem, ItemStyle>();
        private readonly Dictionary<ConcreteDiagramItem, ItemStyle> newStyles = new Dictionary<ConcreteDiagramItem, ItemStyle>();

        protected ItemStyleChangeCommand(List<ConcreteDiagramItem> items)
            : base(items)
        {
        }

        protected abstract void ChangeStyle(ItemStyle style);

        public override Command Execute()
        {
            oldStyles.Clear();
            newStyles.Clear();
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                oldStyles[item] = item.Style;
                ItemStyle style = new ItemStyle(item.Style);
                ChangeStyle(style);
                newStyles[item] = style;
            }
            Redo();
            return this;
        }

        public override void Undo()
        {
            foreach (KeyValuePair<ConcreteDiagramItem, ItemStyle> entry in oldStyles)
                entry.Key.Style = entry.Value;
        }

        public override void Redo()
        {
            foreach (KeyValuePair<ConcreteDiagramItem, ItemStyle> entry in newStyles)
                entry.Key.Style = entry.Value;
        }
    }
}
