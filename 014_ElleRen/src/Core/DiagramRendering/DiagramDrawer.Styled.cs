using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramRendering
{
	/// <summary>
	/// Drawing with an element's style (its border pen, its fonts) and the measuring, highlighting
	/// and grip helpers that the diagram items call. Coordinates are diagram coordinates.
	/// </summary>
	public partial class DiagramDrawer
	{
		public static readonly StringFormat CenterAlignmentFormat = new StringFormat
		{
			Alignment = StringAlignment.Center,
			LineAlignment = StringAlignment.Center,
			Trimming = StringTrimming.Character
		};

		public static readonly StringFormat LeftAlignmentFormat = new StringFormat
		{
			Alignment = StringAlignment.Near,
			LineAlignment = StringAlignment.Center,
			Trimming = StringTrimming.Character
		};

		/// <summary>
		/// The wide translucent pen that elements outline themselves with when selected.
		/// </summary>
		public Pen SelectionPen
		{
			get { return strategy.SelectionUnderPen; }
			set { strategy.SelectionUnderPen = value; }
		}

		/// <summary>
		/// A line of the element's border; a sketched style draws it shaken.
		/// </summary>
		public void DrawLine(ItemStyle style, PointF pt1, PointF pt2)
		{
			if (style.Sketching)
				DrawSketchLine(style.BorderPen, pt1, pt2, style.ShakingLevel, style.AccuracyLevel);
			else
				DrawLine(style.BorderPen, pt1, pt2);
		}

		public void DrawLine(ItemStyle style, float x1, float y1, float x2, float y2)
		{
			DrawLine(style, new PointF(x1, y1), new PointF(x2, y2));
		}

		/// <summary>
		/// A line in the border's colour and width with its own dashes.
		/// </summary>
		public void DrawLine(ItemStyle style, DashStyle dashStyle, float[] dashPattern, PointF pt1, PointF pt2)
		{
			using (Pen pen = CreateDashedPen(style, dashStyle, dashPattern))
				DrawLine(pen, pt1, pt2);
		}

		public void DrawLines(ItemStyle style, IList<PointF> points)
		{
			DrawLines(style.BorderPen, points);
		}

		/// <summary>
		/// Lines, rectangles and paths inside an element (compartment dividers, say) are drawn
		/// with the border pen and never sketched.
		/// </summary>
		public void DrawInnerLine(ItemStyle style, float x1, float y1, float x2, float y2)
		{
			DrawLine(style.BorderPen, new PointF(x1, y1), new PointF(x2, y2));
		}

		public void DrawInnerLine(ItemStyle style, PointF pt1, PointF pt2)
		{
			DrawLine(style.BorderPen, pt1, pt2);
		}

		public void DrawInnerRectangle(ItemStyle style, RectangleF bounds)
		{
			DrawRectangle(style.BorderPen, Rectangle.Truncate(bounds));
		}

		public void DrawInnerPath(ItemStyle style, GraphicsPath path)
		{
			DrawPath(style.BorderPen, path);
		}

		public void DrawRectangleBorder(ItemStyle style, DashStyle dashStyle, float[] dashPattern, RectangleF bounds)
		{
			using (Pen pen = CreateDashedPen(style, dashStyle, dashPattern))
				DrawRectangle(pen, Rectangle.Truncate(bounds));
		}

		public void DrawEllipseBorder(ItemStyle style, DashStyle dashStyle, float[] dashPattern, RectangleF bounds)
		{
			using (Pen pen = CreateDashedPen(style, dashStyle, dashPattern))
				DrawEllipse(pen, Rectangle.Truncate(bounds));
		}

		/// <summary>
		/// The border of a relationship cap (a diamond, an arrow head) in the cap pen.
		/// </summary>
		public void DrawPolygonCapBorder(ItemStyle style, PointF[] outline, RectangleF bounds)
		{
			DrawPolygon(style.Border.RelationshipCapPen, outline);
		}

		public void DrawRectangleShadow(IConcreteDiagramElement element, ItemStyle style, RectangleF bounds)
		{
			DrawRectangleShadow(style, bounds);
		}

		public void DrawPolygonShadow(IConcreteDiagramElement element, ItemStyle style, PointF[] outline, RectangleF bounds)
		{
			DrawPolygonShadow(style, outline, bounds);
		}

		/// <summary>
		/// A path whose pen grows with the zoom when zoomPen says so; null follows the drawer's
		/// ApplyZoomToPens.
		/// </summary>
		public void DrawPath(Pen pen, GraphicsPath path, bool? zoomPen)
		{
			bool zoomed = zoomPen ?? applyZoomToPens;
			if (zoomed)
				pen = ApplyZoom(pen);
			DrawPath(pen, path);
			if (zoomed)
				pen.Dispose();
		}

		public void DrawCurve(Pen pen, IList<PointF> points)
		{
			if (points.Count < 2)
				return;
			Graphics.DrawCurve(pen, points.Select(PointToScreen).ToArray());
		}

		public void FillCircle(Brush brush, PointF center, float radius)
		{
			FillEllipse(brush, new RectangleF(center.X - radius, center.Y - radius, radius * 2, radius * 2));
		}

		public void FillCircle(Color color, PointF center, float radius)
		{
			using (Brush brush = new SolidBrush(color))
				FillCircle(brush, center, radius);
		}

		/// <summary>
		/// Angles in degrees, as GDI+ takes them.
		/// </summary>
		public void FillPie(Brush brush, RectangleF bounds, float startAngle, float sweepAngle)
		{
			using (GraphicsPath pie = GetScreenPie(bounds, startAngle, sweepAngle))
				if (pie != null)
					Graphics.FillPath(brush, pie);
		}

		public void DrawPieBorder(ItemStyle style, RectangleF bounds, float startAngle, float sweepAngle)
		{
			using (GraphicsPath pie = GetScreenPie(bounds, startAngle, sweepAngle))
				if (pie != null)
					Graphics.DrawPath(style.BorderPen, pie);
		}

		/// <summary>
		/// The pie on the screen; null when it is too small to see.
		/// </summary>
		private GraphicsPath GetScreenPie(RectangleF bounds, float startAngle, float sweepAngle)
		{
			Rectangle screenBounds = RectangleToScreen(bounds);
			if (screenBounds.Width <= 0 || screenBounds.Height <= 0)
				return null;
			GraphicsPath pie = new GraphicsPath();
			pie.AddPie(screenBounds, startAngle, sweepAngle);
			return pie;
		}

		/// <summary>
		/// The grip that widens a label: a small square in the selection colours.
		/// </summary>
		public void DrawWidthGrip(Rectangle bounds)
		{
			FillRectangle(strategy.DragBrush, bounds);
			DrawRectangle(strategy.PointSelectionPen, bounds);
		}

		/// <summary>
		/// The hovered field of an element that gives no field object, by its bounds.
		/// </summary>
		private void DrawHoverField(RectangleF bounds)
		{
			FillRectangle(SelectionBrush, bounds);
			DrawRectangle(FieldSelectionPen, bounds);
		}

		/// <summary>
		/// While editing, an element that draws nothing of its own (an action flow's frame, say)
		/// shows a dotted outline, when the view asks for one.
		/// </summary>
		public void DrawInvisibleObjectBounds(DrawingParameters param, RectangleF bounds)
		{
			if (!param.IsEditMode || !param.ShowObjectMarqueeForInvisibleObjects)
				return;
			using (Pen pen = new Pen(Color.Gray) { DashStyle = DashStyle.Dot })
				DrawRectangle(pen, Rectangle.Truncate(bounds));
		}

		/// <summary>
		/// The size of the text in the style's font, wrapped at maxWidth; in model units.
		/// </summary>
		public SizeF MeasureString(TextStyle style, string text, float maxWidth)
		{
			return Graphics.MeasureString(text, style.Font, (int)maxWidth);
		}

		public SizeF MeasureTaggedValueString(ItemStyle style, string text, float maxWidth)
		{
			return MeasureWrapped(style.TaggedValueTextStyle.Font, text, maxWidth, style.WrapOtherTexts);
		}

		/// <summary>
		/// As the three-argument forms, but wrap set wraps the text at maxWidth whatever the style
		/// says (a text of several lines, say).
		/// </summary>
		public SizeF MeasureNameString(ItemStyle style, string text, float maxWidth, bool wrap)
		{
			return MeasureWrapped(style.NameFont, text, maxWidth, wrap || style.WrapNameText);
		}

		public SizeF MeasureOtherString(ItemStyle style, string text, float maxWidth, bool wrap)
		{
			return MeasureWrapped(style.TextFont, text, maxWidth, wrap || style.WrapOtherTexts);
		}

		public SizeF MeasureStereotypeString(ItemStyle style, string text, float maxWidth, bool wrap)
		{
			return MeasureWrapped(style.StereotypeFont, text, maxWidth, wrap || style.WrapOtherTexts);
		}

		private SizeF MeasureWrapped(Font font, string text, float maxWidth, bool wrap)
		{
			return wrap ? Graphics.MeasureString(text, font, (int)maxWidth) : Graphics.MeasureString(text, font);
		}

		/// <summary>
		/// Marks the found text (HighlightTextPosition, HighlightTextLength) inside a text drawn
		/// in bounds; offset is where this text starts in the searched one.
		/// </summary>
		public void DrawTextHighlight(TextStyle style, string text, RectangleF bounds, int offset = 0)
		{
			int start = highlightTextPosition - offset;
			int length = Math.Min(highlightTextLength, (text?.Length ?? 0) - start);
			Rectangle screenBounds = RectangleToScreen(bounds);
			if (start < 0 || length <= 0 || screenBounds.Width <= 0 || screenBounds.Height <= 0)
				return;
			using (Font zoomed = new Font(style.Font.FontFamily, style.Font.Size * zoom, style.Font.Style, style.Font.Unit))
			using (StringFormat format = new StringFormat())
			using (Brush brush = new SolidBrush(Color.FromArgb(120, Color.Yellow)))
			{
				format.SetMeasurableCharacterRanges(new[] { new CharacterRange(start, length) });
				foreach (Region region in Graphics.MeasureCharacterRanges(text, zoomed, screenBounds, format))
				{
					using (Matrix identity = new Matrix())
						foreach (RectangleF scan in region.GetRegionScans(identity))
							Graphics.FillRectangle(brush, scan);
					region.Dispose();
				}
			}
		}

		private static Pen CreateDashedPen(ItemStyle style, DashStyle dashStyle, float[] dashPattern)
		{
			Pen pen = new Pen(style.Border.BorderColor, style.Border.BorderWidth) { DashStyle = dashStyle };
			if (dashStyle == DashStyle.Custom && dashPattern != null)
				pen.DashPattern = dashPattern;
			return pen;
		}
	}
}
