/*
 * Draws one source code template as a list row: the selection and hover states, the template's
 * text, and then a half-transparent "(System)" tag for system templates in a 150-unit strip at the
 * right edge. Last comes an SVG icon that is shared by every row. The row's text always comes from
 * the template's ToString.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ElleRen.Core.Generation.Templates;
using GarreTix.Controls.EnhancedList;
using ElleRen.Resources.Properties;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Svg;


namespace ElleRen.Forms.Templates.SourceCode
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class CodeTemplateListBoxItem : IconListItem
    {
        /// <summary>
        /// This field is public and not readonly, so any code can change the tag that every item of
        /// this class draws.
        /// </summary>
        public static string SystemTypeString = "(System)";

        private Template item;
        /// <summary>
        /// This icon is built once and shared by every instance, so no single item may dispose it;
        /// IsDisposableIcon returns false.
        /// </summary>
        private static AnyImage documentIcon =
            SvgIcon.FromBytes(Resources.SourceCode1);

        private static Dictionary<string, AnyImage> icons =
            new Dictionary<string, AnyImage>();

        public RectangleF TypeTextBounds
        {
            get
            {
                // Takes the rightmost 150 units of ContentBounds at full height: Right 400 gives a
                // strip from 250 to 400. It reads ContentBounds, not the bounds that DrawContent
                // receives.
                return new RectangleF(ContentBounds.Right - 150,
                    ContentBounds.Y,
                    150,
                    ContentBounds.Height);
            }
        }
        public Template Item
        {
            get
            {
                return item;
            }
            set
            {
                this.item = value;
            }
        }

        public override string Text
        {
            get
            {
                return this.item.ToString();
            }
            // The setter is ignored, so the text cannot be set apart from the template.
            set
            {
            }
        }
        public CodeTemplateListBoxItem(Template item)
        {
            this.item = item;
        }

        public override void DrawContent(Graphics g, bool isHover, bool isSelected, Rectangle bounds)
        {
            if (isSelected) this.DrawSelection(g, bounds);
            // Hover is drawn after the selection, so it lands on top when both apply.
            if (isHover) this.DrawHover(g, bounds);

            float scaleFactor = ApplicationRenderer.GetScaleFactor(g);

            this.DrawText(g, isHover, isSelected, this.GetTextBounds(bounds, scaleFactor));

            // Alpha 128 halves the opacity of the tag color, and a selected row uses the selection
            // fore color instead of the normal one.
            if (item.IsSystemTemplate)
            {
                if (isSelected)
                {
                    g.DrawString(
                        SystemTypeString,
                        this.Owner.Font,
                        new SolidBrush(Color.FromArgb(128, ApplicationRenderer.BasicStyle.ListSelectionForeColor)),
                        TypeTextBounds,
                        sideTextStringFormat);
                }
                else
                {
                    g.DrawString(
                        SystemTypeString,
                        this.Owner.Font,
                        new SolidBrush(Color.FromArgb(128, ApplicationRenderer.BasicStyle.ForeColor)),
                        TypeTextBounds,
                        sideTextStringFormat);
                }
            }
            // The icon is drawn last, over the text and the tag.
            Rectangle iconBounds = this.GetIconBounds(bounds, scaleFactor);

            documentIcon.Draw(g, iconBounds);
        }

        protected override bool IsDisposableIcon()
        {
            return false;
        }
    }
}
