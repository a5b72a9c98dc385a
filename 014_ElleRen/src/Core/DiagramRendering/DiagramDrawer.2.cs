/*
 * Draws the selection, hover, highlight, change-tracking and creator decorations around diagram
 * elements, along with low-level line, bezier and text primitives for DiagramDrawer. Element
 * decorations save Graphics.Transform, switch to the element's own matrix, draw, then put the
 * saved matrix back so later drawing is unaffected. Much of the selection and hover look is handed
 * to the `strategy` object, with this drawer passed in. The line primitives share one pattern:
 * when applyZoomToPens is set they draw with the pen returned by ApplyZoom and dispose it
 * afterwards, pick PixelOffsetMode from the pen width's parity, and map points through
 * PointToScreen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramItems.Stereotyping;
// the stereotypes of the Core items (the older ElleRen.Core.DiagramItems.IStereotypable holds names only)
using IStereotypable = ElleRen.Core.DiagramItems.Stereotyping.IStereotypable;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Management;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.DiagramRendering
{
	public partial class DiagramDrawer
	{
		/// <summary>
		/// Turns on simplified rendering when AllowSimplifiedRendering is set and the name font's
		/// height at the current zoom falls below limitFontHeightForSimplifiedRendering scaled by
		/// dpi/96. With a font height of 10 and a zoom of 0.5, the scaled height is 5. A limit of 6
		/// would trigger this at 96 dpi, and at 192 dpi the threshold doubles to 12.
		/// </summary>
		private void SetSimplifiedRendering(IConcreteDiagramElement item, DrawingParameters parameters)
		{
			// Zmieniamy rysowanie "detali"
			if ((AllowSimplifiedRendering) && (item.Style.NameStyle.Font.Height*zoom < limitFontHeightForSimplifiedRendering * (dpi/96.0f)))
			{
				parameters.SimplifiedRendering = true;
				// The replacement style starts from any existing replacement style, so an earlier
				// modification carries over; otherwise it is built from an empty name.
				ItemStyle drawingStyle = parameters.DrawingModification != null && parameters.DrawingModification.ReplacementStyle != null ?
					new ItemStyle(parameters.DrawingModification.ReplacementStyle) :
					new ItemStyle("");
				Font font = item.Style.NameStyle.Font;
				// The substitute font size is 12/unscaledZoom clamped to the range 2 to 300. An
				// unscaledZoom of 0.25 gives 48, 0.01 gives 1200 and is capped at 300, and 10
				// gives 1.2 and is raised to 2.
				drawingStyle.SetFont(new Font(font.FontFamily, Math.Min(Math.Max(12f / unscaledZoom, 2f), 300f)));
				// Both the name and the text styles get FitTextToBounds, so each is fitted to its
				// bounds with the substituted font.
				drawingStyle.NameStyle.FitTextToBounds = true;
				drawingStyle.TextStyle.FitTextToBounds = true;
				// A DrawingModification is created only when none exists, so the other settings of
				// an existing one are kept.
				parameters.DrawingModification ??= new DrawingModification();
				parameters.DrawingModification.ReplacementStyle = drawingStyle;
				parameters.DrawingModification.ReplaceTextFont = true;
			}
		}

		// Bezpośrednia obsługa metod rysowania
		private void DrawSelectionsUnder(IConcreteDiagramElement item, bool isActive, bool isHover)
		{
			// An active element that is neither a path nor a sequence action gets the underlay,
			// then the active selection box. The box is drawn from SelectionBounds in the
			// element's own coordinate space, and the prior transform is restored.
			if ((isActive) && (!(item is IPathElement)) && (!(item is ConcreteUmlSequenceAction)))
			{
				DrawObjectSelectionUnder(item);
				Matrix newMatrix = Graphics.Transform;
				Graphics.Transform = item.GetTransformMatrix(this);
				DrawActiveObjectSelection(item, item.SelectionBounds);
				Graphics.Transform = newMatrix;
			}
			else
			{
				// An active path gets the underlay plus an active outline along all its points. An
				// active sequence action matches neither branch, so it gets no selection underlay.
				if (isActive)
				{
					if (item is IPathElement path)
					{
						DrawObjectSelectionUnder(item);
						Matrix newMatrix = Graphics.Transform;
						Graphics.Transform = item.GetTransformMatrix(this);
						DrawActiveRelationSelection(path.AllPoints, path.LineStyle, item.Style.GetBorderWidth());
						Graphics.Transform = newMatrix;
					}
				}
				else if ((Selection != null) && (Selection.Contains(item)))
				{
					DrawObjectSelectionUnder(item);
				}
			}

			// Hover is checked independently, so an element can show selection and hover at the
			// same time.
			if (isHover)
			{
				DrawObjectHoverUnder(item);
			}
		}

		/// <summary>
		/// The overlay counterpart of DrawSelectionsUnder, using the same active/path/selection
		/// split. Active non-path elements also get their name-label selection. Active relations
		/// get it only when AreLabelsDisplayed is true.
		/// </summary>
		private void DrawSelectionsOver(IConcreteDiagramElement item, bool isActive, bool isHover)
		{
			if ((isActive) && (!(item is IPathElement)) && (!(item is ConcreteUmlSequenceAction)))
			{
				DrawObjectSelectionOver(item);
				DrawLabels(item);
			}
			else if ((isActive) && (item is IPathElement))
			{
				DrawObjectSelectionOver(item);
				// The static type ConcreteRelation picks the relation overload of DrawLabels,
				// which skips the visibility and fixed-caption checks.
				if (item is ConcreteRelation relation && relation.AreLabelsDisplayed)
					DrawLabels(relation);
			}
			else if ((!isActive) && (Selection != null) && (Selection.Contains(item)))
			{
				DrawObjectSelectionOver(item);
			}
			if (isHover)
			{
				DrawObjectHoverOver(item);
			}
		}

		/// <summary>
		/// Draws a label selection only for labeled elements whose name label exists, is visible
		/// and has a fixed caption; other elements draw nothing.
		/// </summary>
		private void DrawLabels(IConcreteDiagramElement item)
		{
			if (item is IConcreteLabeledElement labeledElement && labeledElement.NameLabel != null)
			{
				ElementLabel elabel = labeledElement.NameLabel;
				if (elabel.Visible && labeledElement.HasFixedNameCaption())
				{
					strategy.DrawLabelSelection(this, elabel);
				}
			}
		}

		/// <summary>
		/// For relations, a non-null name label is the only requirement.
		/// </summary>
		private void DrawLabels(ConcreteRelation item)
		{
			ElementLabel label = item.NameLabel;
			if (label != null)
			{
				strategy.DrawLabelSelection(this, label);
			}
		}
		private void DrawSelectedFields()
		{
			// Does nothing when there is no selection or it holds no fields; otherwise each field
			// goes through DrawSelectedField.
			if ((Selection != null) && (Selection.ConcreteFields != null) && (Selection.ConcreteFields.Count > 0))
			{
				foreach (ConcreteField field in Selection.ConcreteFields)
				{
					DrawSelectedField(field);
				}
			}
		}

		/// <summary>
		/// Fields are drawn in their owner's coordinate space, so field.Owner must be set.
		/// ExactOutline is used when present, otherwise the rectangular Bounds, and the previous
		/// transform is restored afterwards.
		/// </summary>
		private void DrawSelectedField(ConcreteField field)
		{
			if (field == null) return;
			Matrix newMatrix = Graphics.Transform;
			Graphics.Transform = field.Owner.GetTransformMatrix(this);
			if (field.ExactOutline == null)
			{
				FillRectangle(SelectionBrush, field.Bounds);
				DrawRectangle(FieldSelectionPen, field.Bounds);
			}
			else
			{
				FillPath(SelectionBrush, field.ExactOutline);
				DrawPath(FieldSelectionPen, field.ExactOutline, null);
			}
			Graphics.Transform = newMatrix;
		}

		/// <summary>
		/// Hovered fields use the same brush, pen and shapes as selected fields.
		/// </summary>
		private void DrawHoverField(ConcreteField field)
		{
			if (field == null) return;
			Matrix newMatrix = Graphics.Transform;
			Graphics.Transform = field.Owner.GetTransformMatrix(this);
			if (field.ExactOutline == null)
			{
				FillRectangle(SelectionBrush, field.Bounds);
				DrawRectangle(FieldSelectionPen, field.Bounds);
			}
			else
			{
				FillPath(SelectionBrush, field.ExactOutline);
				DrawPath(FieldSelectionPen, field.ExactOutline, null);
			}
			Graphics.Transform = newMatrix;
		}

		/// <summary>
		/// The highlight methods draw only an outline with HighlightPen, with no fill, in the
		/// owner's or element's coordinate space. A null argument returns without drawing.
		/// </summary>
		public void DrawHighlightedField(ConcreteField field)
		{
			if (field == null) return;
			Matrix newMatrix = Graphics.Transform;
			Graphics.Transform = field.Owner.GetTransformMatrix(this);
			DrawRectangle(HighlightPen, field.Bounds);
			Graphics.Transform = newMatrix;
		}

		/// <summary>
		/// The area is given in the owner's coordinates, not in screen or diagram coordinates.
		/// </summary>
		public void DrawHighlightedArea(IConcreteDiagramElement owner, RectangleF area)
		{
			if (owner == null) return;
			Matrix newMatrix = Graphics.Transform;
			Graphics.Transform = owner.GetTransformMatrix(this);
			DrawRectangle(HighlightPen, area);
			Graphics.Transform = newMatrix;
		}

		public void DrawHighlightedElement(IConcreteDiagramElement element)
		{
			if (element == null) return;
			Matrix newMatrix = Graphics.Transform;
			Graphics.Transform = element.GetTransformMatrix(this);
			DrawRectangle(HighlightPen, element.Bounds);
			Graphics.Transform = newMatrix;
		}

		/// <summary>
		/// Passes the drawer's current hover, selection, grip, nested-diagram and intersection
		/// state into a new DrawingParameters for each call.
		/// </summary>
		private DrawingParameters CreateParameters(bool isHover, bool isActive)
		{
			return new DrawingParameters(isEditMode, isHover, isActive)
			{
				HoverItem = hoverElement,
				SelectedItem = selectedElement,
				HoverField = hoverField,
				HoverGrip = hoverGrip,
				DrawnDiagrams = drawnNestedDiagrams,
				Intersections = intersections,
				FormatVirtualAsItalic = FormatVirtualAsItalic,
				ShowObjectMarqueeForInvisibleObjects = ShowObjectMarqueeForInvisibleObjects,
                IsGuiSimulation = isGuiSimulation
            };
		}

		/// <summary>
		/// Returns when there is no model element or the outline path has no points. Each tracked
		/// state draws the outline twice: first with its own state pen, then with changeTrackingPen
		/// on top. Any other state draws nothing.
		/// </summary>
		private void DrawChangeTrackingHighlight(IConcreteDiagramElement item,
			DrawingParameters parameters)
		{
			if (item == null || item.ModelElement == null)
				return;

			ChangeTrackingState ctState = item.ModelElement.ChangeTrackingState;
			GraphicsPath outlinePath = item.GetOutlinePath();

			if (outlinePath.PointCount == 0)
				return;

			switch (ctState)
			{
				case ChangeTrackingState.Added:
					DrawPath(addedStatePen, outlinePath);
					DrawPath(changeTrackingPen, outlinePath);
					break;
				case ChangeTrackingState.Changed:
					DrawPath(changedStatePen, outlinePath);
					DrawPath(changeTrackingPen, outlinePath);
					break;
				case ChangeTrackingState.Removed:
					DrawPath(removedStatePen, outlinePath);
					DrawPath(changeTrackingPen, outlinePath);
					break;
			}
		}

		private void DrawActiveRelationSelection(List<PointF> points, LineStyle lineStyle, float borderWidth = 1f)
		{
			strategy.DrawActiveRelationSelection(this, points, lineStyle, borderWidth);
		}

		/// <summary>
		/// Draws a 60 by 15 creator badge 30 units above the element's top-left corner. The gloss
		/// fill goes to Graphics directly with a screen-mapped rectangle, while the border and text
		/// go through the drawer's own methods in diagram coordinates.
		/// </summary>
		private void DrawCreatorLabel(IConcreteDiagramElement item)
		{
			if (item == null || item.ModelElement == null)
				return;
			Person creator = item.ModelElement.Creator;
			if (creator == null)
				return;

			RectangleF bounds = new RectangleF(item.Bounds.X, item.Bounds.Y - 30, 60, 15);

			using (var brush = new SolidBrush(creator.Color))
			{
				DrawingUtils.FillGlossRoundRectangle(Graphics, brush, RectangleToScreen(bounds), 3);
			}

			DrawRoundRectangle(System.Drawing.Pens.Black, bounds, 3);

			Brush forebrush, backBrush;

			// Uses black text with a white shadow when the integer mean of R, G and B exceeds 128
			// or alpha is below 128; otherwise the colours swap. A colour of (200,200,50) gives
			// (450)/3 = 150, so the text is black. An opaque (30,60,90) gives 60, so the text is
			// white.
			if (((creator.Color.R + creator.Color.G + creator.Color.B) / 3 > 128) || (creator.Color.A < 128))
			{
				forebrush = System.Drawing.Brushes.Black;
				backBrush = System.Drawing.Brushes.White;
			}
			else
			{
				forebrush = System.Drawing.Brushes.White;
				backBrush = System.Drawing.Brushes.Black;
			}

			using (var font = new Font(GarreTix.Common.Gui.Rendering.ApplicationRenderer.BasicStyle.DefaultUIFontName, 9))
			{
				// The shadow copy is drawn first, offset by 1, so the main text lands on top of
				// it.
				DrawString(creator.Name, font, backBrush, DrawingUtils.OffsetRectangle(bounds, 1), false, null);
				DrawString(creator.Name, font, forebrush, bounds, false, null);
			}

			if (item.ModelElement.CooperationData != null)
			{
				// Each participant gets an 11 by 11 swatch in steps of 13, starting 5 units right
				// of the badge. Index 2 therefore starts at Right + 31.
				for (int index = 0; index < item.ModelElement.CooperationData.Participants.Count; index++)
				{
					RectangleF bounds2 = new RectangleF(bounds.Right + 5 + index * 13, bounds.Y + 2, 11, 11);

					using (var brush = new SolidBrush(item.ModelElement.CooperationData.Participants[index].Color))
					{
						DrawingUtils.FillGlossRoundRectangle(Graphics, brush, RectangleToScreen(bounds2), 3);
						DrawRoundRectangle(System.Drawing.Pens.Black, bounds2, 3);
					}
				}
			}
		}


		private void DrawActiveObjectSelection(IConcreteDiagramElement item, RectangleF bounds)
		{
			// The selection bounds are converted to a screen Rectangle before the strategy gets
			// them.
			Rectangle rectangle = RectangleToScreen(bounds);
			strategy.DrawActiveObjectSelection(this, item, rectangle);
		}

		/// <summary>
		/// These four wrappers forward directly to the strategy with this drawer.
		/// </summary>
		private void DrawObjectSelectionUnder(IConcreteDiagramElement item)
		{
			strategy.DrawObjectSelectionUnder(this, item);
		}

		private void DrawObjectSelectionOver(IConcreteDiagramElement item)
		{
			strategy.DrawObjectSelectionOver(this, item);
		}

		private void DrawObjectHoverUnder(IConcreteDiagramElement item)
		{
			strategy.DrawObjectHoverUnder(this, item);
		}

		private void DrawObjectHoverOver(IConcreteDiagramElement item)
		{
			strategy.DrawObjectHoverOver(this, item);
		}


		public void DrawObjectHighlight(IConcreteDiagramElement item, ObjectHighlightStyle highlightStyle = ObjectHighlightStyle.Default)
		{
			// Temporary items get no highlight. The pen is picked by highlight style, and any
			// style other than Input or Output uses HighlightPen.
			if (item.IsTemporary) return;

			Matrix prevTransform = Graphics.Transform;
			Graphics.Transform = item.GetTransformMatrix(this);
			Pen usedPen = highlightStyle switch
			{
				ObjectHighlightStyle.Input => InputHighlightPen,
				ObjectHighlightStyle.Output => OutputHighlightPen,
				_ => HighlightPen
			};

			// Relations are traced along their points: Curve and Smooth relations as beziers,
			// every other line style as a polyline. Other elements use their outline path.
			if (item is ConcreteRelation relation)
			{
				switch (relation.LineStyle)
				{
					case LineStyle.Curve:
					case LineStyle.Smooth:
						DrawBeziers(usedPen, relation.AllPoints);
						break;
					default:
						DrawLines(usedPen, relation.AllPoints);
						break;
				}
			}
			else
			{
				GraphicsPath path = item.GetOutlinePath();
				DrawPath(usedPen, path, false); //zahardkodoewałem false, bo powinno sie nie zwięszkać na grubość rysowanego dodatkowego marqueea
			}
			Graphics.Transform = prevTransform;
		}

		public void DrawSelection(SelectionAreaType type, RectangleF bounds, List<PointF> selectionPoints)
		{
			// Returns when the bounds are empty and there are no freehand points; otherwise it
			// draws the shape for the area type. Types not listed draw nothing.
			if (bounds.IsEmpty && selectionPoints.Count <= 0) return;

			bool prevApplyZoom = applyZoomToPens;
			try
			{
				applyZoomToPens = false; // Problem z zoomowaniem grubego pióra łapiemy tu - przechowywanie informacji w gotowym penie jest zbędne, a powoduje problemy
				switch (type)
				{
					case SelectionAreaType.Selection:
						strategy.DrawSelection(this, bounds);
						break;
					case SelectionAreaType.MultipleHorizontal:
						DrawMultipleHorizontalArea(bounds, false);
						break;
					case SelectionAreaType.MultipleVertical:
						DrawMultipleVerticalArea(bounds, false);
						break;
					case SelectionAreaType.HorizontalChain:
						DrawMultipleHorizontalArea(bounds, true);
						break;
					case SelectionAreaType.VerticalChain:
						DrawMultipleVerticalArea(bounds, true);
						break;
					case SelectionAreaType.FreehandSelection:
						DrawFreehandSelection(selectionPoints.ToArray());
						break;
				}
			}
			finally
			{
				// Restoring in finally keeps the caller's zoom mode even if a drawing call throws.
				applyZoomToPens = prevApplyZoom;
			}
		}

		private void DrawFreehandSelection(PointF[] selectionPoints)
		{
			var pen = new Pen(Color.FromArgb(200, Color.DodgerBlue), 2);
			var brush = new SolidBrush(Color.FromArgb(50, Color.DodgerBlue));
			try
			{
				FillPolygon(brush, selectionPoints);
				DrawPolygon(pen, selectionPoints);
			}
			finally
			{
				pen.Dispose();
				brush.Dispose();
			}
		}

		private void DrawMultipleHorizontalArea(RectangleF bounds, bool isChain)
		{
			var pen = new Pen(Color.FromArgb(200, Color.DodgerBlue), 2);
			var brush = new SolidBrush(Color.FromArgb(50, Color.DodgerBlue));
			var brush2 = new SolidBrush(Color.FromArgb(200, Color.DodgerBlue));
			try
			{
				FillRectangle(brush, bounds);
				DrawRectangle(pen, bounds);
				// A horizontal icon of three boxes and an ellipsis. The box size is
				// (Width-30)/3.75 truncated to an int, so a width of 405 gives 100. The boxes then
				// start at X+10, X+135 and X+295, with the ellipsis at X+245 and 40 wide, leaving
				// a 10-unit margin at the right edge. Below a width of about 52.5 the size is 5 or
				// less and only the frame is drawn.
				var size = (int)((bounds.Width - 30) / (2.5 + 1.25));
				if (size > 5)
				{
					RectangleF visibleRectangle = new RectangleF(bounds.X + 10, bounds.Y + 10, size, bounds.Height - 20);
					DrawRectangle(pen, visibleRectangle);
					RectangleF hiddenRectangle = new RectangleF(bounds.X + 10 + size * 1.25f, bounds.Y + 10, size, bounds.Height - 20);
					DrawRectangle(pen, hiddenRectangle);
					if (isChain)
					{
						// In chain mode, a 4-unit bar joins the first and second boxes, centred
						// vertically.
						FillRectangle(brush2, new RectangleF(visibleRectangle.Right, visibleRectangle.Y + (visibleRectangle.Height - 4) / 2, hiddenRectangle.Left - visibleRectangle.Right, 4));
					}
					DrawingUtils.DrawEllipsis(Graphics, brush2, RectangleToScreen(new RectangleF(bounds.X + 20 + size * 2.25f, bounds.Y + 10, size / 2f - 10, bounds.Height - 20)));
					RectangleF visibleRectangle2 = new RectangleF(bounds.X + 20 + size * 2.75f, bounds.Y + 10, size, bounds.Height - 20);
					DrawRectangle(pen, visibleRectangle2);

				}
			}
			finally
			{
				pen.Dispose();
				brush.Dispose();
				brush2.Dispose();
			}
		}

		private void DrawMultipleVerticalArea(RectangleF bounds, bool isChain)
		{
			var pen = new Pen(Color.FromArgb(200, Color.DodgerBlue));
			pen.Width = 2;
			var brush = new SolidBrush(Color.FromArgb(50, Color.DodgerBlue));
			var brush2 = new SolidBrush(Color.FromArgb(200, Color.DodgerBlue));
			try
			{
				FillRectangle(brush, bounds);
				DrawRectangle(pen, bounds);
				// The same layout as the horizontal icon, run along the height. A height of 405
				// gives size 100, the boxes at Y+10, Y+135 and Y+285, and the ellipsis at Y+245
				// with height size/2-20 = 30.
				var size = (int)((bounds.Height - 30) / (2.5 + 1.25));
				if (size > 5)
				{
					RectangleF visibleRectangle = new RectangleF(bounds.X + 10, bounds.Y + 10, bounds.Width - 20, size);
					DrawRectangle(pen, visibleRectangle);
					RectangleF hiddenRectangle = new RectangleF(bounds.X + 10, bounds.Y + 10 + size * 1.25f, bounds.Width - 20, size);
					DrawRectangle(pen, hiddenRectangle);
					if (isChain)
					{
						// In chain mode, a 4-unit-wide bar joins the first two boxes, centred
						// horizontally.
						FillRectangle(brush2, new RectangleF(visibleRectangle.X + (visibleRectangle.Width - 4) / 2, visibleRectangle.Bottom, 4, hiddenRectangle.Top - visibleRectangle.Bottom));
					}
					DrawingUtils.DrawEllipsis(Graphics, brush2, RectangleToScreen(new RectangleF(bounds.X + 10, bounds.Y + 20 + size * 2.25f, bounds.Width - 20, size / 2f - 20)));
					RectangleF visibleRectangle2 = new RectangleF(bounds.X + 10, bounds.Y + 10 + size * 2.75f, bounds.Width - 20, size);
					DrawRectangle(pen, visibleRectangle2);

				}
			}
			finally
			{
				pen.Dispose();
				brush.Dispose();
				brush2.Dispose();
			}
		}

		public void DrawRotatedText(string text, Point location, float angle, StringFormat sf, TextStyle style)
		{
			Point drawPoint = location;
			// Empty or null text draws nothing. A positive angle rotates by 90-angle about the
			// location, so 30 gives 60 degrees. Zero or negative angles rotate by -90-angle, so
			// -30 gives -60, and the Near and Far alignments are swapped.
			if (!string.IsNullOrEmpty(text))
			{
				Matrix rotateMatrix = new Matrix();
				if (angle > 0)
				{
					rotateMatrix.RotateAt(90 - angle, drawPoint);
				}
				else
				{
					rotateMatrix.RotateAt((-90) - angle, drawPoint);

					// Zamiana stron
					sf = new StringFormat(sf);
					if (sf.Alignment == StringAlignment.Near)
					{
						sf.Alignment = StringAlignment.Far;
					}
					else if (sf.Alignment == StringAlignment.Far)
					{
						sf.Alignment = StringAlignment.Near;
					}
				}

				using (GraphicsPath path = new GraphicsPath())
				{
					// The em size is the font size times 90/72, so a 10-point font gives 12.5. The
					// glyph path is rotated and then filled with RelationshipBrush.
					path.AddString(text, style.Font.FontFamily, (int)style.Font.Style, style.Font.Size / 72 * 90, drawPoint, sf);
					path.Transform(rotateMatrix);
					FillPath(RelationshipBrush, path);
				}
			}
		}

		/// <summary>
		/// Rysuje pionowy tekst - textwieżowiec, tylko dla ekranowych rysowań.
		/// </summary>
		public void DrawVerticalText(string text, TextStyle style, RectangleF bounds, StringFormat sf)
		{
			// The layout rectangle swaps width and height, so 20 by 100 screen bounds become 100
			// by 20. The -90 degree rotation followed by a translation to the bottom-left corner
			// makes the text run upward inside the bounds. The original transform is restored
			// after drawing.
			bounds = RectangleToScreen(bounds);
			RectangleF rectangle = new RectangleF(0, 0, bounds.Height, bounds.Width);

			Matrix matrix = Graphics.Transform;

			Matrix rotated = matrix.Clone();
			rotated.Rotate(-90.0f);
			Graphics.Transform = rotated;
			Graphics.TranslateTransform(bounds.Left, bounds.Bottom, MatrixOrder.Append);

			Graphics.DrawString(text, style.Font, style.Brush, rectangle, sf);
			Graphics.Transform = matrix;
		}

		#region Private Methods
		/// <summary>
		/// The item must implement the stereotyping IStereotypable, or the cast throws. The name
		/// row sits below one 20-unit row per stereotype, so two stereotypes put it at Top + 40.
		/// </summary>
		private RectangleF GetNameBounds(IConcreteDiagramElement item)
		{
			return new RectangleF(
				item.Bounds.Left,
				item.Bounds.Top + (20 * ((IStereotypable)item).Stereotypes.Count),
				item.Bounds.Width,
				20);
		}

		private RectangleF GetStereotypesBounds(IConcreteDiagramElement item)
		{
			// The stereotype block is 20 units per stereotype. With none it has zero height at
			// Top, which matches the name row starting at Top.
			if (((IStereotypable)item).Stereotypes.Count == 0)
				return new RectangleF(item.Bounds.Left, item.Bounds.Top, item.Bounds.Width, 0);

			return new RectangleF(
				item.Bounds.Left,
				item.Bounds.Top,
				item.Bounds.Width,
				20 * ((IStereotypable)item).Stereotypes.Count);
		}

		/// <summary>
		/// Row index 0 is at the top; index 3 starts at Top + 60.
		/// </summary>
		private RectangleF GetStereotypeBounds(IConcreteDiagramElement item, int index)
		{
			return new RectangleF(
				item.Bounds.Left,
				item.Bounds.Top + (20 * index),
				item.Bounds.Width,
				20);
		}
		#endregion


		public void DrawBezier(Pen pen, Point pt1, Point pt2, Point pt3, Point pt4)
		{
			if (applyZoomToPens)
				pen = ApplyZoom(pen);
			// The pixel offset is chosen from the pen width truncated to an int: odd widths use
			// None and even widths use HighQuality. A width of 1.5 truncates to 1 and gets None,
			// and 2 gets HighQuality. The mode stays set on Graphics after return.
			if ((int)pen.Width % 2 == 1)
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.None;
			}
			else
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			}
			using (GraphicsPath bezier = new GraphicsPath())
			{
				bezier.AddBezier(PointToScreen(pt1), PointToScreen(pt2), PointToScreen(pt3), PointToScreen(pt4));
				Graphics.DrawPath(pen, bezier);
			}
			if (applyZoomToPens)
				pen.Dispose();
		}

		/// <summary>
		/// The same as the Point overload, with the four PointF controls mapped to screen before
		/// the path is built.
		/// </summary>
		public void DrawBezier(Pen pen, PointF pt1, PointF pt2, PointF pt3, PointF pt4)
		{
			if (applyZoomToPens)
				pen = ApplyZoom(pen);
			if ((int)pen.Width % 2 == 1)
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.None;
			}
			else
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			}
			using (GraphicsPath bezier = new GraphicsPath())
			{
				bezier.AddBezier(PointToScreen(pt1), PointToScreen(pt2), PointToScreen(pt3), PointToScreen(pt4));
				Graphics.DrawPath(pen, bezier);
			}

			if (applyZoomToPens)
				pen.Dispose();
		}

		/// <summary>
		/// Maps both endpoints through PointToScreen, with the same zoom-pen and pixel-offset
		/// handling as the other primitives.
		/// </summary>
		public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
		{
			if (applyZoomToPens)
				pen = ApplyZoom(pen);
			if ((int)pen.Width % 2 == 1)
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.None;
			}
			else
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			}

			Graphics.DrawLine(pen, PointToScreen(x1, y1), PointToScreen(x2, y2));

			if (applyZoomToPens)
				pen.Dispose();
		}

		public void DrawLine(Pen pen, Point pt1, Point pt2)
		{
			if (applyZoomToPens)
				pen = ApplyZoom(pen);
			if ((int)pen.Width % 2 == 1)
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.None;
			}
			else
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			}

			Graphics.DrawLine(pen, PointToScreen(pt1), PointToScreen(pt2));

			if (applyZoomToPens)
				pen.Dispose();
		}

		/// <summary>
		/// The connector uses the style's LabelConnector border pen through DrawLine, so zoom and
		/// pixel-offset handling apply.
		/// </summary>
		public void DrawLabelConnector(ItemStyle style, PointF pt1, PointF pt2)
		{
			DrawLine(style.LabelConnector.BorderPen, pt1, pt2);
		}

		/// <summary>
		/// The multi-point connector goes through DrawLines, so fewer than two points draw nothing.
		/// </summary>
		public void DrawLabelConnector(ItemStyle style, PointF[] points)
		{
			DrawLines(style.LabelConnector.BorderPen, points);
		}

		public void DrawLine(Pen pen, PointF pt1, PointF pt2)
		{
			if (applyZoomToPens)
				pen = ApplyZoom(pen);
			if ((int)pen.Width % 2 == 1)
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.None;
			}
			else
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			}

			Graphics.DrawLine(pen, PointToScreen(pt1), PointToScreen(pt2));
			if (applyZoomToPens)
				pen.Dispose();
		}

		public void DrawSketchLine(Pen pen, PointF pt1, PointF pt2, float shakingLevel, float accuracyLevel)
		{
			// Unlike the other lines, PixelOffsetMode is left unchanged here. The two screen
			// points, their bounds, randomnessNumber and the two levels are passed to the sketch
			// routine.
			if (applyZoomToPens)
				pen = ApplyZoom(pen);

			PointF[] points = { PointToScreen(pt1), PointToScreen(pt2) };
			DrawingUtils.DrawSketchStroke(Graphics, pen, points,
										  DrawingUtils.GetBoundsOfPoints(points), 
										  this.randomnessNumber, shakingLevel,
											accuracyLevel);
			if (applyZoomToPens)
				pen.Dispose();
		}

		public void DrawLines(Pen pen, IList<Point> points)
		{
			// Fewer than two points return before any zoomed pen is made, so nothing needs
			// disposing.
			if (points.Count <= 1)
				return;

			if (applyZoomToPens)
				pen = ApplyZoom(pen);
			if ((int)pen.Width % 2 == 1)
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.None;
			}
			else
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			}

			Point[] screen = points.Select(x => PointToScreen(x)).ToArray();
			Graphics.DrawLines(pen, screen);
			if (applyZoomToPens)
				pen.Dispose();
		}

		/// <summary>
		/// The same as the Point overload; the PointF points are mapped to integer screen Points
		/// before drawing.
		/// </summary>
		public void DrawLines(Pen pen, IList<PointF> points)
		{
			if (points.Count <= 1)
				return;

			if (applyZoomToPens)
				pen = ApplyZoom(pen);
			if ((int)pen.Width % 2 == 1)
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.None;
			}
			else
			{
				Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			}

			Point[] screen = points.Select(PointToScreen).ToArray();
			Graphics.DrawLines(pen, screen);
			if (applyZoomToPens)
				pen.Dispose();
		}

		/// <summary>
		/// Draws the points as joined bezier pieces (a start point, then three points a piece);
		/// points of another count are drawn as straight lines.
		/// </summary>
		public void DrawBeziers(Pen pen, IList<PointF> points)
		{
			// Any other point count falls back to a polyline. Seven points make two bezier pieces,
			// five points draw straight lines, and fewer than two draw nothing.
			if (points.Count < 4 || (points.Count - 1) % 3 != 0)
			{
				DrawLines(pen, points);
				return;
			}

			if (applyZoomToPens)
				pen = ApplyZoom(pen);
			Graphics.PixelOffsetMode = (int)pen.Width % 2 == 1 ? PixelOffsetMode.None : PixelOffsetMode.HighQuality;
			using (GraphicsPath beziers = new GraphicsPath())
			{
				beziers.AddBeziers(points.Select(PointToScreen).ToArray());
				Graphics.DrawPath(pen, beziers);
			}
			if (applyZoomToPens)
				pen.Dispose();
		}
	}
}
