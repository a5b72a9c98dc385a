/*
 * Builds the built-in catalogue of text styles, reached through a shared, lazily created Default
 * instance. It holds nine paragraph styles followed by two character-level TextStyles, all in one
 * list of IFormattedTextStyle in insertion order. Each paragraph style pairs a ParagraphType and
 * spacing with a nested TextStyle for font, size, weight and brush. Properties that are not set
 * keep whatever a new ParagraphStyle or TextStyle holds.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Utils;

namespace ElleRen.Core.TextRendering.Objects
{
    public class TextStyleSet
    {
        /// <summary>
        /// The set is created on first access to Default and reused afterwards, so changes to its
        /// Styles list are visible to every caller.
        /// </summary>
        private static TextStyleSet _default;
        public static TextStyleSet Default
        {
            get
            {
                if (_default == null) _default = new TextStyleSet();

                return _default;
            }
        }

        private List<IFormattedTextStyle> styles = new List<IFormattedTextStyle>();
        public List<IFormattedTextStyle> Styles
        {
            get { return styles; }
        }

        public TextStyleSet()
        {
            // Text Styles
            ParagraphStyle textStyle = new ParagraphStyle();
            textStyle.Name = "Text";
            textStyle.ParagraphType = ParagraphType.Text;
            // Line spacing 1.1 and SpaceAfter 2 set Text apart from Compact Text, which has the
            // same font settings but leaves both values at their defaults.
            textStyle.LineSpacing = 1.1f;
            textStyle.SpaceAfter = 2;
            textStyle.TextStyle = new TextStyle()
            {
                FontName = "Times New Roman",
                FontSize = 12,
                TextBrush = new SolidTextBrush(Color.Black)
            };
            styles.Add(textStyle);

            ParagraphStyle compactTextStyle = new ParagraphStyle();
            compactTextStyle.Name = "Compact Text";
            compactTextStyle.ParagraphType = ParagraphType.Text;
            compactTextStyle.TextStyle = new TextStyle()
            {
                FontName = "Times New Roman",
                FontSize = 12,
                TextBrush = new SolidTextBrush(Color.Black)
            };
            styles.Add(compactTextStyle);

            ParagraphStyle codeStyle = new ParagraphStyle();
            // Code uses the monospaced Courier New at size 11, one smaller than the body styles.
            codeStyle.Name = "Code";
            codeStyle.ParagraphType = ParagraphType.Text;
            codeStyle.TextStyle = new TextStyle()
            {
                FontName = "Courier New",
                FontSize = 11,
                TextBrush = new SolidTextBrush(Color.Black)
            };
            styles.Add(codeStyle);

            // Heading Styles
            ParagraphStyle heading1Style = new ParagraphStyle();
            // The headings step down in size (16, 14, 12, 12) and fade from navy through
            // LighterColor factors 0.2, 0.4 and 0.6. All four set SpaceBefore to 4, and Heading 4
            // is italic instead of bold.
            heading1Style.Name = "Heading 1";
            heading1Style.ParagraphType = ParagraphType.Heading1;
            heading1Style.SpaceBefore = 4;
            heading1Style.TextStyle = new TextStyle()
            {
                FontName = "Tahoma",
                FontSize = 16,
                Bold = true,
                TextBrush = new SolidTextBrush(Color.Navy)
            };
            styles.Add(heading1Style);

            ParagraphStyle heading2Style = new ParagraphStyle();
            heading2Style.Name = "Heading 2";
            heading2Style.ParagraphType = ParagraphType.Heading2;
            heading2Style.SpaceBefore = 4;
            heading2Style.TextStyle = new TextStyle()
            {
                FontName = "Tahoma",
                FontSize = 14,
                Bold = true,
                TextBrush = new SolidTextBrush(DrawingUtils.LighterColor(Color.Navy, 0.2))
            };
            styles.Add(heading2Style);

            ParagraphStyle heading3Style = new ParagraphStyle();
            heading3Style.Name = "Heading 3";
            heading3Style.ParagraphType = ParagraphType.Heading3;
            heading3Style.SpaceBefore = 4;
            heading3Style.TextStyle = new TextStyle()
            {
                FontName = "Tahoma",
                FontSize = 12,
                Bold = true,
                TextBrush = new SolidTextBrush(DrawingUtils.LighterColor(Color.Navy, 0.4))
            };
            styles.Add(heading3Style);

            ParagraphStyle heading4Style = new ParagraphStyle();
            heading4Style.Name = "Heading 4";
            heading4Style.ParagraphType = ParagraphType.Heading4;
            heading4Style.SpaceBefore = 4;
            heading4Style.TextStyle = new TextStyle()
            {
                FontName = "Tahoma",
                FontSize = 12,
                Italic = true,
                TextBrush = new SolidTextBrush(DrawingUtils.LighterColor(Color.Navy, 0.6))
            };
            styles.Add(heading4Style);

            ParagraphStyle titleStyle = new ParagraphStyle();
            // Title is the largest style at 28, bold, with no spacing set.
            titleStyle.Name = "Title";
            titleStyle.ParagraphType = ParagraphType.Title;
            titleStyle.TextStyle = new TextStyle()
            {
                FontName = "Tahoma",
                FontSize = 28,
                Bold = true,
                TextBrush = new SolidTextBrush(Color.Black)
            };
            styles.Add(titleStyle);

            ParagraphStyle subTitleStyle = new ParagraphStyle();
            subTitleStyle.Name = "Subtitle";
            // Subtitle shares ParagraphType.Title with Title, so only the name and font settings
            // tell the two apart.
            subTitleStyle.ParagraphType = ParagraphType.Title;
            subTitleStyle.TextStyle = new TextStyle()
            {
                FontName = "Tahoma",
                FontSize = 14,
                Bold = true,
                Italic = true,
                TextBrush = new SolidTextBrush(Color.Black)
            };
            styles.Add(subTitleStyle);

            // The last two entries are plain TextStyles with a name but no paragraph type, so they
            // carry only character formatting.
            TextStyle ephasisStyle = new TextStyle();
            ephasisStyle.Name = "Ephasis";
            ephasisStyle.FontName = "Times New Roman";
            ephasisStyle.FontSize = 12;
            ephasisStyle.Italic = true;
            ephasisStyle.TextBrush = new SolidTextBrush(Color.Navy);
            styles.Add(ephasisStyle);

            TextStyle strongTextStyle = new TextStyle();
            // Strong matches the body font and size and differs only in being bold.
            strongTextStyle.Name = "Strong";
            strongTextStyle.FontName = "Times New Roman";
            strongTextStyle.FontSize = 12;
            strongTextStyle.Bold = true;
            strongTextStyle.TextBrush = new SolidTextBrush(Color.Black);
            styles.Add(strongTextStyle);
        }
    }
}
