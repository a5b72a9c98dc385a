/*
 * Represents one gallery cell that is sized by CalculateLayout and then painted by Draw, which
 * relies on the Bounds, TextBounds and ImageBounds that layout stored. The owning gallery supplies
 * the font, padding, item width, icon size, height, offset and caption format. Draw paints in
 * layers: background, selection, hover, a pressed tint, then the image and caption. The grayscale
 * image for the disabled state is made once and then cached.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.LightweightControls;
using ElleRen.Svg;

namespace GarreTix.Controls.Gallery;

public class GalleryItem(GalleryControl owner) : ILightweightControl
{
	public GalleryControl Owner { get; private set; } = owner;
	public int PageIndex { get; set; }
	public string? Name { get; set; }
	public string? LocalizationName { get; set; }
	public string? Caption { get; set; }
	public AnyImage? Image { get; set; }
	public AnyImage? DisabledImage { get; set; }
	public object? Tag { get; set; }
	public Rectangle Bounds { get; set; }
	public Rectangle TextBounds { get; set; }
	public Rectangle ImageBounds { get; set; }
	public Color BackgroundColor { get; internal set; }

	public bool Enabled
	{
		get => enabled;
		set => enabled = value;
	}

	public bool Visible
	{
		get => visible;
		set => visible = value;
	}

	private bool enabled = true;
	private bool visible = true;

	public GalleryItem(GalleryControl owner, string? name, string? localizationName)
		: this(owner)
	{
		Name = name;
		LocalizationName = localizationName;
		Caption = localizationName;
	}

	public virtual void Draw(Graphics g, bool isHover, bool isSelected, bool isPressed)
	{
		// The cast to Control gives the owner's DPI, so bitmaps are rendered for the current
		// display scaling.
		var deviceDpi = ((Control)Owner).DeviceDpi;
		if (BackgroundColor != Color.Transparent)
		{
			g.FillRectangle(new SolidBrush(BackgroundColor), Bounds);
		}

		if (isSelected)
		{
			DrawCheckedButton(g, Bounds);
		}

		if (isHover)
		{
			DrawHoverButton(g, Bounds);
		}

		if (isPressed)
		{
			// This is painted after selection and hover, so the translucent black darkens
			// whichever highlight is already there.
			g.FillRectangle(new SolidBrush(Color.FromArgb(40, Color.Black)), Bounds);
		}

		if (Enabled)
		{
			if (Image is not null)
			{
				g.DrawImage(Image.GetBitmap(ImageBounds.Size, deviceDpi), ImageBounds);
			}

			g.DrawString(Caption, ((Control)Owner).Font, Brushes.Black, TextBounds, Owner.CaptionStringFormat);
		}
		else
		{
			// The grayscale copy is built from the image at the current size and DPI, then stored
			// in DisabledImage. Later draws reuse it until DisabledImage is set back to null.
			if (DisabledImage is null && Image is not null)
			{
				DisabledImage = DrawingUtils.ConvertToGrayScale(Image.GetBitmap(ImageBounds.Size, deviceDpi));
			}

			if (DisabledImage is not null)
			{
				// The disabled image is drawn at half opacity.
				DrawingUtils.DrawAlphaImage(g, DisabledImage.GetBitmap(ImageBounds.Size, deviceDpi), ImageBounds,
					0.5f);
			}

			g.DrawString(Caption, ((Control)Owner).Font, Brushes.Gray, TextBounds, Owner.CaptionStringFormat);
		}
	}

	private void DrawHoverButton(Graphics g, Rectangle bounds)
	{
		ApplicationRenderer.GetRenderer(g).DrawListHover(g, bounds);
	}

	private void DrawCheckedButton(Graphics g, Rectangle bounds)
	{
		ApplicationRenderer.GetRenderer(g).DrawMainListSelection(g, bounds);
	}

	internal virtual int CalculateLayout(Graphics g, int x, int y, bool reserveImageSpace)
	{
		// The caption is measured with wrapping at ItemWidth. For example, with ItemWidth 64,
		// ItemPadding 4, Height 80 and a caption 15.3 high, Bounds is 72 by 80, and TextBounds is
		// 16 high at y+60. The image area is 57 high, with a centered square icon inside it.
		var sizeF = g.MeasureString(Caption, ((Control)Owner).Font, Owner.ItemWidth);
		Bounds = new Rectangle(x, y, Owner.ItemWidth + Owner.ItemPadding * 2, Owner.Height);
		TextBounds = new Rectangle(x + Owner.ItemPadding, Bounds.Bottom - Owner.ItemPadding - (int)(sizeF.Height + 1f),
			Bounds.Width - Owner.ItemPadding * 2, (int)(sizeF.Height + 1f));
		ImageBounds = new Rectangle(Bounds.X, Bounds.Y + Owner.ItemPadding, Bounds.Width,
			(int)(Bounds.Height - sizeF.Height + 1f - Owner.ItemPadding * 2));
		ImageBounds = DrawingUtils.GetBoundsWithinBounds(new Size(Owner.IconSize, Owner.IconSize),
			ImageBounds, false, ContentAlignment.MiddleCenter);
		// The return value is the horizontal advance to the next item.
		return Bounds.Width + Owner.ItemOffset;
	}

	public void PerformClick() { }
}
