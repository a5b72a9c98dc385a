using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Changes the fonts of the styles of elements or fields: each item gets a copy of its style
    /// whose name font (when nameStyle is set) and other text fonts (when otherStyles is set) are
    /// changed by the subclass. Undo gives each item back the style it had.
    /// </summary>
    public abstract class TextStyleCommand : Command
    {
        private readonly List<IStyleable> items;
        private readonly bool nameStyle;
        private readonly bool otherStyles;
        private readonly Dictionary<IStyleable, ItemStyle> oldStyles = new Dictionary<IStyleable, ItemStyle>();
        private readonly Dictionary<IStyleable, ItemStyle> newStyles = new Dictionary<IStyleable, ItemStyle>();

        public List<IStyleable> Items
        {
            get { return items; }
        }

        protected TextStyleCommand(IEnumerable<IStyleable> items, bool nameStyle, bool otherStyles)
            : base(items)
        {
            this.items = items.ToList();
            this.nameStyle = nameStyle;
            this.otherStyles = otherStyles;
        }

        /// <summary>The font that replaces the given one.</summary>
        protected abstract Font ChangeFont(Font font);

        protected static Font WithFontStyle(Font font, FontStyle fontStyle, bool set)
        {
            return new Font(font, set ? font.Style | fontStyle : font.Style & ~fontStyle);
        }

        public override Command Execute()
        {
            oldStyles.Clear();
            newStyles.Clear();
            foreach (IStyleable item in items.Where(x => x.Style != null).Distinct())
            {
                oldStyles[item] = item.Style;
                var style = new ItemStyle(item.Style);
                if (nameStyle)
                    style.NameStyle = Changed(style.NameStyle);
                if (otherStyles)
                {
                    style.TextStyle = Changed(style.TextStyle);
                    style.StrongTextStyle = Changed(style.StrongTextStyle);
                    style.StereotypeTextStyle = Changed(style.StereotypeTextStyle);
                    style.TaggedValueTextStyle = Changed(style.TaggedValueTextStyle);
                    style.PartHeaderTextStyle = Changed(style.PartHeaderTextStyle);
                }
                newStyles[item] = style;
            }
            Redo();
            return this;
        }

        private TextStyle Changed(TextStyle textStyle)
        {
            return textStyle == null ? null : ChangeTextStyle(textStyle);
        }

        /// <summary>The changed copy of a text style; by default the one with the changed font.</summary>
        protected virtual TextStyle ChangeTextStyle(TextStyle textStyle)
        {
            if (textStyle.Font == null)
                return textStyle;
            return new TextStyle(textStyle) { Font = ChangeFont(textStyle.Font) };
        }

        public override void Undo()
        {
            SetStyles(oldStyles);
        }

        public override void Redo()
        {
            SetStyles(newStyles);
        }

        private static void SetStyles(Dictionary<IStyleable, ItemStyle> styles)
        {
            foreach (var (item, style) in styles)
            {
                item.Style = style;
                item.MarkAsChanged();
            }
        }
    }
}
