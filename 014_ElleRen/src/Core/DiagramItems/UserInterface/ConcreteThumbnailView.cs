/*
 * Draws a thumbnail-grid element on a diagram. Fixed-size cells are laid out in rows and columns
 * inside the padded bounds. Each cell is a rounded box crossed by two inner lines, with an
 * optional caption below it. Captions come from an attached data model, or from the element's own
 * items when no model gives texts. A dropped element with enumerated data becomes that model, and
 * every field lookup returns one multi-line definition field built from the items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// Represents a thumbnail view user interface element.
/// </summary>
[Serializable]
public class ConcreteThumbnailView : ConcreteUIObject
{
    /// <summary>
    /// Initializes a new instance of the ConcreteThumbnailView class.
    /// </summary>
    protected ConcreteThumbnailView()
	{
	}

	/// <summary>
	/// Initializes a new instance of the ConcreteThumbnailView class.
	/// </summary>
	public ConcreteThumbnailView(UIThumbnailView obj)
		: base(obj)
	{
	}

	/// <summary>
	/// Initializes a new instance of the ConcreteThumbnailView class.
	/// </summary>
	public ConcreteThumbnailView(UIThumbnailView obj, RectangleF bounds)
		: base(obj, bounds)
	{
	}

	/// <inheritdoc />
	public override RectangleF GetDefaultBounds()
	{
		// A new thumbnail view defaults to a 250 by 250 square at the origin.
		return new RectangleF(0, 0, 250, 250);
	}

	/// <inheritdoc />
	protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
	{
		ItemStyle style = param.GetStyle(Style);
		RectangleF bounds = Bounds;

		// A negative RoundingModifier is clamped to zero, so -3 gives square corners.
		var rounding = Math.Max(0, 0 + style.RoundingModifier);

		var ui = (UIThumbnailView)ModelElement;

		if (ui.ShowOutline)
		{
			GraphicsPath path = DrawingUtils.GetRoundRectPath(bounds, rounding);
			drawer.DrawPathShadow(style, path, bounds);
			drawer.DrawPathBackground(style, path, bounds);
			drawer.DrawPathBorder(style, path, bounds);
		}
		// The grid deliberately overruns the bounds, so clipping trims partial cells; ResetClip at
		// the end must stay paired with this call.
		drawer.Graphics.SetClip(drawer.RectangleToScreen(bounds));

		// Cell size scales with CapSize but never drops below 10 by 8; CapSize 1 gives 100 by 75.
		var itemWidth = Math.Max(100 * style.CapSize, 10);
		var itemHeight = Math.Max(75 * style.CapSize, 8);
		var labelHeight = ui.ShowCaptions ? style.TextStyle.Font.GetHeight() : 0;
		var innerBounds = DrawingUtils.DeflateRectangle(bounds, style.Padding, new SizeF());

		// The row step adds the caption height when captions are shown, so a caption never
		// overlaps the row below it.
		var vMarginHeight = itemHeight + style.FieldPadding.Vertical + (ui.ShowCaptions ? style.TextStyle.Font.GetHeight() : 0);
		var hMarginWidth = itemWidth + style.FieldPadding.Horizontal;

		// Centers the whole columns that fit. With width 360, horizontal padding 10 and cell width
		// 100, the step is 110 and floor(370/110) gives 3 columns. The 30 units left over are
		// halved to 15, then the left padding is added.
		var thumbX = innerBounds.X + (float)(innerBounds.Width - Math.Floor((innerBounds.Width + style.FieldPadding.Horizontal) / hMarginWidth) * hMarginWidth) / 2 + style.FieldPadding.Left;

		rounding = Math.Max(0, 0 + style.RoundingModifier);

		IList<string> texts = GetTextItems();
		// With no texts, or only one empty string, the enumerator is null and every cell shows
		// "Item". Otherwise, cells past the last text get empty captions.
		var enumerator = texts == null || texts.Count == 0 || (texts.Count == 1 && string.IsNullOrEmpty(texts.First())) ? null : texts.GetEnumerator();
		var caption = "Item";
		// Rows keep going until one full step past the bottom, so a partly visible last row is
		// drawn and then clipped.
		for (float thumbY = innerBounds.Y; thumbY < innerBounds.Bottom + vMarginHeight; thumbY += vMarginHeight)
		{
			for (float x = thumbX; x < innerBounds.Right - itemWidth; x += hMarginWidth)
			{
				if (enumerator?.MoveNext() == true)
					caption = enumerator.Current;
				else if (enumerator != null)
					caption = "";

				DrawThumbnail(drawer, param, style, new RectangleF(x, thumbY, itemWidth, itemHeight), rounding, labelHeight, caption);
			}
		}

		drawer.Graphics.ResetClip();
	}

	/// <summary>
	/// Texts from an attached model win; the element's own Items are used when there is no model or
	/// it returns null.
	/// </summary>
	private IList<string> GetTextItems()
    {
        var ui = (UIThumbnailView)ModelElement;
        IList<string> texts = ui.Model?.GetEnumeratedTexts() ?? ui.Items.ToList();
        return texts;
    }

    private void DrawThumbnail(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, RectangleF bounds, float rounding, float labelHeight, string caption)
	{
		GraphicsPath path = DrawingUtils.GetRoundRectPath(bounds, rounding);
		drawer.DrawPathShadow(style, path, bounds);
		drawer.DrawPathBackground(style, path, bounds);
		drawer.DrawPathBorder(style, path, bounds);

		// Computes one inset from half the rounding and applies it to all four ends, so the two
		// diagonals form a symmetric X inside the box.
		PointF innerLeft = DrawingUtils.RotatePoint(new PointF(0, 0), 45, rounding / 2);
		innerLeft.X = rounding / 2 - innerLeft.X;
		innerLeft.Y = rounding / 2 - innerLeft.Y;
		drawer.DrawInnerLine(style, bounds.X + innerLeft.X, bounds.Y + innerLeft.Y, bounds.Right - innerLeft.X, bounds.Bottom - innerLeft.Y);
		drawer.DrawInnerLine(style, bounds.Right - innerLeft.X, bounds.Y + innerLeft.Y, bounds.X + innerLeft.X, bounds.Bottom - innerLeft.Y);

		if (labelHeight != 0)
		{
            // The caption sits below the box, offset by the bottom field padding and as tall as
            // the font.
            var textRectangle = new RectangleF(bounds.X, bounds.Bottom + style.FieldPadding.Bottom, bounds.Width, labelHeight);
            DrawCaption(drawer, param, caption, textRectangle);
		}
	}

	/// <inheritdoc />
	public override void SaveDetails(SimXmlWriter sxw)
	{
	}

	/// <inheritdoc />
	public override void LoadItemDetails(SimXmlReader reader, XElement elem)
	{
	}

	/// <inheritdoc />
	public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
	{
	}

	/// <inheritdoc />
	public override bool CanBeElementDroppedToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, PointF position = new())
	{
		// Tries the model-level check with this element's model element first, and falls back to
		// the base rules otherwise.
		if (CanBeElementDroppedToThisElement(element?.ModelElement, name, insideContainerArea, position))
			return true;

		return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
	}

	/// <inheritdoc />
	public override bool CanBeElementDroppedToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = new())
	{
		// Enumerated-data elements are accepted when no name is given or the name is Model; a null
		// element is accepted only for Model.
		if (element is IElementWithEnumeratedData && (name == null || name == nameof(UIThumbnailView.Model)))
			return true;
		if (element == null && name == nameof(UIThumbnailView.Model))
			return true;

		return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
	}

	/// <inheritdoc />
	public override DropElementResult DropElementToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = new())
	{
		if (CanBeElementDroppedToThisElement(element, name, insideContainerArea, position))
		{
			// Only enumerated data replaces Model. The result carries the property name, the
			// previous model and the view, while a null drop falls through to the base.
			if (element is IElementWithEnumeratedData fwtt)
			{
				var ui = (UIThumbnailView)ModelElement;

				IElementWithEnumeratedData old = ui.Model;
				ui.Model = fwtt;
				return new DropElementResult(nameof(UIThumbnailView.Model), old, ui);
			}
		}

		return base.DropElementToThisElement(element, name, insideContainerArea, position);
	}

	#region FIELD

	/// <inheritdoc />
	public override DiagramNavigableField GetDefaultField()
	{
		return GetDefinitionField();
	}

	/// <inheritdoc />
	protected override DiagramNavigableField GetFieldAtNormalized(Point location)
	{
		// Every location maps to the same definition field.
		return GetDefinitionField();
	}

	private DiagramNavigableField GetDefinitionField()
	{
		var ui = (UIThumbnailView)ModelElement;
		var text = ui.ItemsToString();

		// The field covers the whole bounds, rounded to integer coordinates.
		return DiagramNavigableField.GetMultiLineTextField(this, null, "Definition", text, Rectangle.Round(Bounds));
	}
	#endregion FIELD
}
