/*
 * A single entry in a page menu that lays itself out and paints itself. CalculateLayout sets the
 * three rectangles that Draw uses, and returns the vertical space the item takes so the caller can
 * stack items by passing each next y. Draw paints the background, the selection and hover states
 * through the renderer reached via Owner.Owner.Owner, then the image and caption. Disabled items
 * are drawn in gray.
 */
namespace GarreTix.Ribbon.RibbonControl
{
	using System.Drawing;

	using GarreTix.Common.Drawing;


	public class RibbonPageMenuItem
	{
		public RibbonPageMenu Owner
		{
			get;
			private set;
		}

		public string Name
		{
			get;
			set;
		}

		public string LocalizationName
		{
			get;
			set;
		}

		public string Caption
		{
			get;
			set;
		}

		public Image Image
		{
			get;
			set;
		}

		public Image DisabledImage
		{
			get;
			set;
		}

		public Rectangle Bounds
		{
			get;
			set;
		}

		public Rectangle TextBounds
		{
			get;
			set;
		}

		public Rectangle ImageBounds
		{
			get;
			set;
		}

		public Color BackgroundColor
		{
			get;
			internal set;
		}

		private bool enabled = true;

		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		public BaseMenuPageContent Content
		{
			get;
			set;
		}

		public object Tag
		{
			get;
			set;
		}

		public RibbonPageMenuItem(RibbonPageMenu owner)
		{
			Owner = owner;
		}

		public RibbonPageMenuItem(RibbonPageMenu owner, string name, string localizationName)
			: this(owner)
		{
			Name = name;
			LocalizationName = localizationName;
			// The caption starts as the localization name until it is set to something else.
			Caption = localizationName;
		}

		public virtual void Draw(Graphics g, bool isHover, bool isSelected)
		{
			if (BackgroundColor != Color.Transparent)
			{
				g.FillRectangle(new SolidBrush(BackgroundColor), Bounds);
			}
			if (isSelected)
			{
				// Hover is drawn after the checked state, so on a selected item the hover look
				// paints over it.
				Owner.Owner.Owner.Renderer.DrawCheckedButton(g, Bounds);
			}
			if (isHover)
			{
				Owner.Owner.Owner.Renderer.DrawHoverButton(g, Bounds);
			}
			if (Enabled)
			{
				if (Image != null)
				{
					g.DrawImage(Image, ImageBounds);
				}
				g.DrawString(Caption, Owner.Font, Brushes.Black, TextBounds,
					new StringFormat()
					{
						Alignment = StringAlignment.Near,
						LineAlignment = StringAlignment.Center
					});
			}
			else
			{
				// The grayscale copy is made once and stored in DisabledImage, so later disabled
				// draws reuse it.
				if (DisabledImage == null && Image != null)
				{
					DisabledImage = DrawingUtils.ConvertToGrayScale(Image);
				}
				if (DisabledImage != null)
				{
					DrawingUtils.DrawAlphaImage(g, DisabledImage, ImageBounds, 0.5f);
				}
				g.DrawString(Caption, Owner.Font, Brushes.Gray, TextBounds,
					new StringFormat()
					{
						Alignment = StringAlignment.Near,
						LineAlignment = StringAlignment.Center
					});
			}
		}

		internal virtual int CalculateLayout(Graphics g, int y, bool reserveImageSpace)
		{
			// A 24 px column is kept for the icon, and reserveImageSpace keeps the text lined up
			// with image-bearing items even when this item has no image.
			var left = (Image != null || reserveImageSpace) ? 24 : 0;
			// Limiting the width makes long captions wrap, so the item grows taller instead of
			// wider.
			var size = g.MeasureString(Caption, Owner.Font, Owner.Width - Owner.ItemPadding * 2 - left);
			// With ItemPadding 4 and a measured text height of 15.6, the height is 15 + 8 = 23.
			Bounds = new Rectangle(0, y, Owner.Width,
				(int)size.Height + Owner.ItemPadding * 2);
			TextBounds = new Rectangle(left + Owner.ItemPadding,
				y + Owner.ItemPadding, Owner.Width - Owner.ItemPadding * 2 - left,
				Bounds.Height - Owner.ItemPadding * 2);
			// The 16x16 icon is centred vertically; for a height of 23 it sits at y + 3.
			ImageBounds = new Rectangle(Bounds.X + Owner.ItemPadding, Bounds.Y + (Bounds.Height - 16) / 2, 16, 16);
			return Bounds.Height + Owner.ItemOffset;
		}
	}
}
