/*
 * Draws an alphabet index bar as a rounded panel split into buttons labelled with letter ranges.
 * Buttons are laid out as columns when the control is wider than tall, and as rows otherwise. It
 * starts with one button per letter; when a button would be smaller than the font, it uses fewer
 * buttons that each cover a run of letters. It stores no details of its own.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using SkiaSharp;
using ElleRen.Resources.Properties;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UserInterface {
    [System.Serializable]
    public class ConcreteAlphabetBar : ConcreteUIObject
    {
        /// <summary>
        /// Letters shared out over the buttons; its length of 26 is the starting button count.
        /// </summary>
        public static readonly string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        public static readonly string Numbers = "0123456789";

        protected ConcreteAlphabetBar() { }
        public ConcreteAlphabetBar(UIAlphabetBar obj) : base(obj) { }
        public ConcreteAlphabetBar(UIAlphabetBar obj, System.Drawing.RectangleF bounds) : base(obj, bounds) { }

        /// <summary>
        /// A tall, narrow default, so the bar is drawn with rows.
        /// </summary>
        public override System.Drawing.RectangleF GetDefaultBounds()
        {
            // default width of 40
            return new System.Drawing.RectangleF(0f, 0f, 40f, 300f);
        }

        protected override void DrawUIElement(ElleRen.Core.DiagramRendering.DiagramDrawer drawer, ElleRen.Core.DiagramRendering.DrawingParameters param)
        {
            ElleRen.Core.Projecting.ItemStyle style = param.GetStyle(Style);
            UIAlphabetBar alphaBar = (UIAlphabetBar)ModelElement;

            System.Drawing.RectangleF bounds = Bounds;
            // draw the background
            float rounding = Math.Max(0, 0 + style.RoundingModifier);
            GraphicsPath rrp = DrawingUtils.GetRoundRectPath(bounds, rounding);

            drawer.DrawPathShadow(style, rrp, bounds);
            drawer.DrawPathBackground(style, rrp, bounds);
            drawer.DrawPathBorder(style, rrp, bounds);

            // The no-wrap format keeps each caption on one line within its button.
            StringFormat alignment = new StringFormat(StringFormatFlags.NoWrap)
            {
                Alignment = style.NameStyle.HorizontalAlignment,
                LineAlignment = style.NameStyle.VerticalAlignment
            };

            int numButtonsPerSide = Alphabet.Length;
            // A square control falls into the row branch.
            if (this.Width > this.Height)
            {
                // several columns
                float columnWidth = bounds.Width / numButtonsPerSide;
                // If 26 columns would be narrower than the font height, the width is split into as
                // many font-high columns as fit, then shared out evenly. Example: width 200 and a
                // 14-pixel font give 14 columns of about 14.3.
                if (columnWidth < style.NameStyle.Font.Height)
                {
                    // lower characters count to make readable
                    columnWidth = style.NameStyle.Font.Height;
                    // A control narrower than the font height yields 0 buttons, so no captions are
                    // drawn.
                    numButtonsPerSide = (int)Math.Floor(bounds.Width / columnWidth);
                    columnWidth = bounds.Width / numButtonsPerSide;
                }
                for (int i = 0; i < numButtonsPerSide; i++)
                {
                    // Button i covers letters from round(i/n*26) up to but not including
                    // round((i+1)/n*26); with 8 buttons the first gets indexes 0 to 3, "ABC".
                    int startIndex = (int)Math.Round((float)i / numButtonsPerSide * Alphabet.Length);
                    int endIndex = (int)Math.Round((float)(i + 1) / numButtonsPerSide * Alphabet.Length);
                    System.Drawing.RectangleF area = new System.Drawing.RectangleF(bounds.X + columnWidth * i, bounds.Y, columnWidth, bounds.Height);
                    string btnCaption = Alphabet.Substring(startIndex, endIndex - startIndex);
                    // Runs of more than two letters show only their first and last letter, so
                    // "ABC" becomes "AC"; the row branch joins them with a dash instead, "A-C".
                    if (btnCaption.Length > 2)
                    {
                        btnCaption = btnCaption[0].ToString() + btnCaption[btnCaption.Length - 1];
                    }
                    drawer.DrawString(btnCaption, style.NameStyle, area, alignment);

                }
            }
            else
            {
                // several rows
                float rowHeight = bounds.Height / numButtonsPerSide;
                // Shrunk rows get one pixel more than the font height; e.g. height 300 with a
                // 15-pixel font gives 18 rows of about 16.7, the first labelled "A" and the second
                // "BC".
                if (rowHeight < style.NameStyle.Font.Height)
                {
                    rowHeight = style.NameStyle.Font.Height + 1;
                    numButtonsPerSide = (int)Math.Floor(bounds.Height / rowHeight);
                    rowHeight = bounds.Height / numButtonsPerSide;
                }
                for (int i = 0; i < numButtonsPerSide; i++)
                {
                    int startIndex = (int)Math.Round((float)i / numButtonsPerSide * Alphabet.Length);
                    int endIndex = (int)Math.Round((float)(i + 1) / numButtonsPerSide * Alphabet.Length);
                    System.Drawing.RectangleF area = new System.Drawing.RectangleF(bounds.X, bounds.Y + rowHeight * i, bounds.Width, rowHeight);
                    string btnCaption = Alphabet.Substring(startIndex, endIndex - startIndex);
                    if (btnCaption.Length > 2)
                    {
                        btnCaption = btnCaption[0] + "-" + btnCaption[btnCaption.Length - 1];
                    }
                    drawer.DrawString(btnCaption, style.NameStyle, area, alignment);
                }
            }

            // A half-transparent gray fill over the rounded outline marks the bar as disabled.
            if (alphaBar.Disabled)
            {
                drawer.FillPath(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, System.Drawing.Color.Gray)), rrp);
            }
        }

        /// <summary>
        /// The bar has no default field to edit.
        /// </summary>
        public override ElleRen.Core.Projecting.DiagramNavigableField GetDefaultField() { return null; }

        /// <summary>
        /// Saving and loading add nothing to the stored data for this element.
        /// </summary>
        public override void SaveDetails(ElleRen.Core.ProjectXml.SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }
    }
}
