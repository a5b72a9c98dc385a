/*
 * Builds snap points along two opposite edges of a diagram element, one for each neighbouring
 * element the navigator finds nearest that edge. A DiagramNavigator over the parent diagram
 * searches beyond a probe line lying one unit outside each edge. Each neighbour's centre is
 * clamped onto the edge's span and becomes a snap point that carries its perimeter position on the
 * target. Horizontal mode adds bottom points before top points, and vertical mode adds right
 * points before left points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.DiagramControl;

namespace ElleRen.Core.Diagramming.Guides;

/// <summary>
/// Helper for computing <see cref="Projecting.Settings.SnapPoint"/>s around a concrete diagram element.
/// </summary>
public static class SnapPointHelper
{
	/// <summary>
	/// Snap points for bar elements: horizontal or vertical snap points on the left/right or top/bottom of the element.
	/// </summary>
	/// <param name="parentDiagram">The diagram containing the element.</param>
	/// <param name="targetElement">The element for which to compute guide points.</param>
	/// <param name="isHorizontal">True to generate horizontal snap points (bottom and top); false for vertical (left and right).</param>
	/// <returns>The computed snap points.</returns>
	public static List<Projecting.Settings.SnapPoint> GetSnapPointForBarElement(Projecting.Diagram parentDiagram, Projecting.IConcreteDiagramElement targetElement, bool isHorizontal)
	{
		List<Projecting.Settings.SnapPoint> newGuidePoints = new List<Projecting.Settings.SnapPoint>();
		RectangleF elementBounds = targetElement.Bounds;
		DiagramNavigator diagramNavigator = new DiagramNavigator(parentDiagram);

		if (isHorizontal)
		{
			// The probe line spans the element's width one unit below its bottom edge, so it lies
			// outside the element's own bounds; 2000f is passed through unchanged as the
			// navigator's last argument.
			List<Projecting.IConcreteDiagramElement> elementsBelowLine = diagramNavigator.GetFirstElementsBelowLine(elementBounds.X, elementBounds.Bottom + 1, elementBounds.Right, elementBounds.Bottom + 1, 2000f);
			// guideIndex counts points per edge and restarts at zero for the second edge, so a
			// bottom point and a top point can share an index.
			int guideIndex = 0;

			foreach (Projecting.IConcreteDiagramElement elementOnBottom in elementsBelowLine)
			{
				// The neighbour's centre X is clamped into [X, Right] so the point stays on the
				// edge: with X=100 and Right=200, a centre of 250 gives 200, while a centre of 150
				// stays 150.
				float X = Math.Min(Math.Max(elementOnBottom.Bounds.X + elementOnBottom.Bounds.Width / 2, elementBounds.X), elementBounds.Right);

				PointF point = new PointF(X, elementBounds.Bottom);
				// The perimeter position is measured on the target element, not on the neighbour.
				double perimPosition = targetElement.GetPerimeterPosition(point);
				newGuidePoints.Add(new Projecting.Settings.SnapPoint(point, guideIndex, perimPosition));
				guideIndex += 1;
			}

			List<Projecting.IConcreteDiagramElement> elementsAboveLine = diagramNavigator.GetFirstElementsAboveLine(elementBounds.X, elementBounds.Y - 1, elementBounds.Right, elementBounds.Y - 1, 2000f);
			guideIndex = 0;

			foreach (Projecting.IConcreteDiagramElement elementOnTop in elementsAboveLine)
			{
				float X = Math.Min(Math.Max(elementOnTop.Bounds.X + elementOnTop.Bounds.Width / 2, elementBounds.X), elementBounds.Right);

				PointF point = new PointF(X, elementBounds.Top);
				double perimPosition = targetElement.GetPerimeterPosition(point);
				newGuidePoints.Add(new Projecting.Settings.SnapPoint(point, guideIndex, perimPosition));
				guideIndex += 1;
			}
		}
		else
		{
			// This mirrors the horizontal case: the probe line is vertical, one unit right of the
			// element, and spans its height.
			List<Projecting.IConcreteDiagramElement> elementsOnRightOfLine = diagramNavigator.GetFirstElementsOnRightOfLine(elementBounds.Right + 1, elementBounds.Y, elementBounds.Right + 1, elementBounds.Bottom, 2000f);
			int guideIndex = 0;

			foreach (Projecting.IConcreteDiagramElement elementOnRight in elementsOnRightOfLine)
			{
				// The neighbour's centre Y is clamped into [Y, Bottom] in the same way as X above.
				float Y = Math.Min(Math.Max(elementOnRight.Bounds.Y + elementOnRight.Bounds.Height / 2, elementBounds.Y), elementBounds.Bottom);

				PointF point = new PointF(elementBounds.Right, Y);
				double perimPosition = targetElement.GetPerimeterPosition(point);
				newGuidePoints.Add(new Projecting.Settings.SnapPoint(point, guideIndex, perimPosition));
				guideIndex += 1;
			}

			List<Projecting.IConcreteDiagramElement> elementsOnLeftOfLine = diagramNavigator.GetFirstElementsOnLeftOfLine(elementBounds.X - 1, elementBounds.Y, elementBounds.X - 1, elementBounds.Bottom, 2000f);
			guideIndex = 0;

			foreach (Projecting.IConcreteDiagramElement elementOnLeft in elementsOnLeftOfLine)
			{
				float Y = Math.Min(Math.Max(elementOnLeft.Bounds.Y + elementOnLeft.Bounds.Height / 2, elementBounds.Y), elementBounds.Bottom);

				PointF point = new PointF(elementBounds.Left, Y);
				double perimPosition = targetElement.GetPerimeterPosition(point);
				newGuidePoints.Add(new Projecting.Settings.SnapPoint(point, guideIndex, perimPosition));
				guideIndex += 1;
			}
		}

		// The list is empty when the navigator returns no elements on either side.
		return newGuidePoints;
	}
}
