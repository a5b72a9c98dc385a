/*
 * Renders one row of a template file list, drawing selection and hover backgrounds, then the
 * TemplateFileItem's ToString text shifted right, then a 32-pixel document-part icon at the left.
 */
using ElleRen.Properties;
using System.Drawing;
using ElleRen.Core.Generation.Templates;
using GarreTix.Controls.EnhancedList;
using GarreTix.Common.Gui.Rendering;

namespace ElleRen.Forms.Templates.SourceCode
{
	public class FileListBoxItem : EnhancedListItem
	{
		private static Image documentIcon = Resources.DocumentPart32;

		private TemplateFileItem item;

		/// <summary>
		/// The 40-pixel offset leaves room for the icon at left + 5 with width 32.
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

        public TemplateFileItem Item
        {
            get { return this.item; }
            set { this.item = value; }
        }

		public override string Text
		{
            get { return this.item.ToString(); }
			// Assignments are discarded because the text always comes from the item.
			set
			{
			}
		}

        public FileListBoxItem(TemplateFileItem item)
		{
			this.item = item;
		}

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

			// Vertically centred: a 40-pixel row puts the icon at Y + 4.
			Rectangle imgArea = new Rectangle(this.ContentBounds.Left + 5,
                this.ContentBounds.Y + (this.ContentBounds.Height - 32) / 2, 32, 32);

            g.DrawImage(documentIcon, imgArea);
		}
	}
}
