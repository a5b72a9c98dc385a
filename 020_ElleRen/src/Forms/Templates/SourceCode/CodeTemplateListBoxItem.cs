/*
 * Renders one row of a code-template list: optional selection and hover backgrounds, the
 * template's text, a "(System)" label at the right edge for system templates, and a 32-pixel
 * document icon at the left. TextBounds shifts the text right to leave room for that icon, and
 * TypeTextBounds reserves the right-hand strip for the label. The row text comes from the wrapped
 * Template's ToString.
 */
using ElleRen.Properties;
using System.Drawing;
using ElleRen.Core.Generation.Templates;
using GarreTix.Controls.EnhancedList;
using GarreTix.Common.Gui.Rendering;

namespace ElleRen.Forms.Templates.SourceCode
{
	public class CodeTemplateListBoxItem : EnhancedListItem
	{
		public static string SystemTypeString = "(System)";
		private static Image documentIcon = Resources.CodeDocument32;

		private Template item;

		/// <summary>
		/// Starts 40 pixels in, which clears the icon drawn at left + 5 with width 32, plus a small
		/// gap.
		/// </summary>
		public override RectangleF TextBounds
		{
			get 
			{
				return new RectangleF
                    (this.ContentBounds.X + 40, this.ContentBounds.Y, 
                    this.ContentBounds.Width - 40, this.ContentBounds.Height);
			}
		}

		/// <summary>
		/// The rightmost 150 pixels of the row, full height, where the system label is drawn.
		/// </summary>
		public RectangleF TypeTextBounds
		{
		    get
		    {
                return new RectangleF
                    (this.ContentBounds.Right - 150, this.ContentBounds.Y, 150, this.ContentBounds.Height);
		    }
		}

        public Template Item
        {
            get { return this.item; }
            set { this.item = value; }
        }

		public override string Text
		{
            get { return this.item.ToString(); }
			// Assignments are discarded because the text always comes from the template.
			set
			{
			}
		}

        public CodeTemplateListBoxItem(Template item)
		{
			this.item = item;
		}

		/// <summary>
		/// Backgrounds are drawn before the text and label so they stay underneath; the icon is
		/// drawn last, on top.
		/// </summary>
		public override void Draw(Graphics g, bool isHover, bool isSelected)
		{
			if (isSelected)
			{
				DrawSelection(g);
			}

			if (isHover)
			{
				DrawHover(g);
			}

			DrawText(g, isHover, isSelected);

			if (this.item.IsSystemTemplate)
			{
			    if (isSelected)
			    {
                    // Alpha 128 draws the label at half opacity in the selection text colour so it
                    // reads as secondary.
                    g.DrawString(SystemTypeString, this.Owner.Font,
                                 new SolidBrush(Color.FromArgb(128, ApplicationRenderer.ListSelectionForeColor)),
                                 TypeTextBounds, EnhancedListItem.sideTextStringFormat);
                }
			    else
			    {
                    g.DrawString(SystemTypeString, this.Owner.Font,
                                 new SolidBrush(Color.FromArgb(128, ApplicationRenderer.ForeColor)),
                                 TypeTextBounds, EnhancedListItem.sideTextStringFormat);
                }
			}

			// Centres the icon vertically; for a 48-pixel-high row the top is Y + (48 - 32) / 2 =
			// Y + 8.
			Rectangle imgArea = new Rectangle(this.ContentBounds.Left + 5,
                this.ContentBounds.Y + (this.ContentBounds.Height - 32) / 2, 32, 32);

            g.DrawImage(documentIcon, imgArea);
		}
	}
}
