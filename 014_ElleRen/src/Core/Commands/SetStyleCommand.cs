using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Gives an item a style class and a style (copied from another element, or edited in the
    /// style sidebar); undo puts back the class and style it had.
    /// </summary>
    public class SetStyleCommand : ChangeTrackedCommand
    {
        private readonly IStyleable item;
        private readonly string newStyleClass;
        private readonly ItemStyle newStyle;
        private string oldStyleClass;
        private ItemStyle oldStyle;

        public IStyleable Item
        {
            get { return item; }
        }

        public SetStyleCommand(IStyleable item, string styleClass, ItemStyle style)
            : base(item)
        {
            this.item = item;
            this.newStyleClass = styleClass;
            this.newStyle = style;
        }

        protected override void SpecificExecute()
        {
            oldStyleClass = item.StyleClass;
            oldStyle = item.Style;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.StyleClass = oldStyleClass;
            item.Style = oldStyle;
        }

        protected override void SpecificRedo()
        {
            item.StyleClass = newStyleClass;
            item.Style = newStyle;
        }
    }
}
