/*
 * Declares a painter for editor grips and buttons. Each Draw method receives a Graphics, a bounds
 * rectangle and a hover flag. The horizontal and vertical line grips are the exception and take a
 * list of points instead of a rectangle. Dispose is declared on the interface itself, which does
 * not extend IDisposable.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Core.DiagramRendering.Grips;

public interface IGripRenderer
{
	void Dispose();

	void DrawActivationButton(Graphics g, Rectangle bounds, bool isHover);

	void DrawFieldGrip(Graphics g, Rectangle bounds, bool isHover);

	void DrawGrip(Graphics g, Rectangle bounds, bool isHover);

	void DrawSpecialGrip(Graphics g, Rectangle bounds, bool isHover);

	void DrawCreateGrip(Graphics g, Rectangle bounds, bool isHover);

	void DrawMoveGrip(Graphics g, Rectangle bounds, bool isHover);

	void DrawRotationGrip(Graphics g, Rectangle bounds, bool isHover);

	void DrawRotationCenterGrip(Graphics g, Rectangle bounds, bool isHover);

	void DrawLinkButton(Graphics g, Rectangle bounds, bool isHover);

	void DrawAreaGrip(Graphics g, Rectangle bounds, bool isHover);

	void DrawHorizontalLineGrip(Graphics g, List<PointF> points, bool isHover);

	void DrawVerticalLineGrip(Graphics g, List<PointF> points, bool isHover);
}
