using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DrawingUtils = GarreTix.Common.Drawing.DrawingUtils;

namespace GarreTix.Controls.ImageButton;

public partial class ImageButton : UserControl
{
	private Image image;

	/// <summary>
	/// Gets or sets the current image for the image button
	/// </summary>
	public Image Image
	{
		get => image;
		set => image = value;
	}

	private float normalOpacity = .5f;

	/// <summary>
	/// Gets or sets the transparency to use when the image is not "hot"
	/// </summary>
	public float NormalOpacity
	{
		get => normalOpacity;
		set => normalOpacity = value;
	}

	private float hoverOpacity = 1.0f;

	/// <summary>
	/// Gets or sets the transparency when the mouse is over the control
	/// </summary>
	public float HoverOpacity
	{
		get => hoverOpacity;
		set => hoverOpacity = value;
	}

	private bool isHover;
	private bool isClickedOver;
	private bool isClicked;

	/// <summary>
	/// Gets a value indicating if the button has been clicked
	/// </summary>
	public bool IsClicked => isClicked;

	public ImageButton()
	{
		InitializeComponent();
		// Double buffering avoids flicker from the frequent forced repaints.
		DoubleBuffered = true;
		AutoScaleMode = AutoScaleMode.None;
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		base.OnMouseDown(e);

		isClicked = true;
		isClickedOver = true;

		Invalidate();
		// Update paints at once, so the press shows before any click handling runs.
		Update();
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);

		var wasClickedOver = isClickedOver;
		// Shrink tracks a held button with the pointer inside, so dragging out restores size and
		// dragging back shrinks again.
		isClickedOver = e.Button != MouseButtons.None && ClientRectangle.Contains(e.Location);

		// Repaint only when that state flips, not on every mouse move.
		if (wasClickedOver != isClickedOver)
			Invalidate();
	}

	protected override void OnMouseEnter(EventArgs e)
	{
		base.OnMouseEnter(e);

		isHover = true;

		Invalidate();
		Update();
	}

	protected override void OnMouseLeave(EventArgs e)
	{
		base.OnMouseLeave(e);

		isHover = false;

		Invalidate();
		Update();
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		base.OnMouseUp(e);

		isClickedOver = ClientRectangle.Contains(e.Location);
		isClicked = false;
		isClickedOver = false;

		Invalidate();
		Update();
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);

		// Without an image only the background is drawn.
		if (image == null)
			return;

		var g = e.Graphics;
		g.SmoothingMode = SmoothingMode.AntiAlias;
		g.InterpolationMode = InterpolationMode.HighQualityBicubic;

		// The pressed image gets a larger inset than the normal one, which gives the shrink
		// effect.
		var dest = isClickedOver
			? DrawingUtils.InflateRectangle(ClientRectangle, -10)
			: DrawingUtils.InflateRectangle(ClientRectangle, -8);

		dest = DrawingUtils.GetBoundsWithinBounds(image.Size, dest, true, ContentAlignment.MiddleCenter);

		// Opacity depends only on hover; pressing changes size, not strength.
		if (isHover)
			DrawingUtils.DrawAlphaImage(g, image, dest, hoverOpacity);
		else
			DrawingUtils.DrawAlphaImage(g, image, dest, normalOpacity);
	}

	protected override void OnResize(EventArgs e)
	{
		base.OnResize(e);
		// The drawing area comes from ClientRectangle, so a resize must repaint the whole control.
		Invalidate();
		Update();
	}
}
