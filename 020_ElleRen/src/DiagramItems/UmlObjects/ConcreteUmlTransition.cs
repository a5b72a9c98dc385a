/*
 * Draws a state-machine transition as a polyline ending in an open arrowhead, labelled with its
 * pre-condition, operation and post-condition. Highlights go underneath, then the arrowhead and
 * line in the style's border pen, then the label. A straight relation gets a label rotated to the
 * line's angle; any other relation gets a label centred on the polyline.
 */
using System;
using System.Drawing;
using System.Xml.Linq;

using System.Linq;

using ElleRen.Utils;
using ElleRen.ProjectXml;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class ConcreteUmlTransition : ConcreteRelation
	{
		protected ConcreteUmlTransition()
		{
		}
		
		public ConcreteUmlTransition(UmlTransition item)
			: base(item)
		{
		}
		
		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
			// Začátek zvýraznění
			if (param.IsSelected) {
				drawer.DrawLines(drawer.SelectionPen, LinePoints);
			}
			
			if (param.IsHover) {
				drawer.DrawLines(drawer.HoverPen, LinePoints);
			}
			
			// Načtení koncových bodů
			PointF destinationPoint = LinePoints.Last();
			// The arrowhead direction comes from the last segment, so LinePoints must hold at
			// least two points.
			Line line = new Line(destinationPoint, LinePoints[LinePoints.Count - 2]);						

			// Načtu body špičky šipky s danou velikostí a úhlem 25°
			PointF p2 = DrawingUtils.MoveAndRotatePoint(line, 20, -25);
			PointF p3 = DrawingUtils.MoveAndRotatePoint(line, 20, 25);
			
			// Překreslím čáru s tloušťkou bordeřšu
			drawer.DrawLine(Style.BorderPen, destinationPoint, p2);
			drawer.DrawLine(Style.BorderPen, destinationPoint, p3);
			
			drawer.DrawLines(Style.BorderPen, LinePoints);
			
			DrawTransitionText(drawer, param);
		}

		private void DrawTransitionText(DiagramDrawer drawer, DrawingParameters param)
		{
			// Text přechodu
			UmlTransition trans = (UmlTransition)DiagramItem;
			
			// Text přechodu má syntaxi [podminka] Operace/[podminkaPostKonani]
			// Nastavení každé podminky zvlášť
			string text = "";
			// With pre "x>0", operation "run" and post "done" the label is "[x>0] run/[done] ".
			// The slash is added only after some text, so a lone post-condition gives "[done] ".
			if (!string.IsNullOrEmpty(trans.PreCondition)) {
				text += "[" + trans.PreCondition + "] ";
			}
			if (!string.IsNullOrEmpty(trans.Operation)) {
				text += trans.Operation;
			}
			if (!string.IsNullOrEmpty(text)) {
				text += "/";
			}
			if (!string.IsNullOrEmpty(trans.PostCondition)) {
				text += "[" + trans.PostCondition + "] ";
			}						

			PointF labelPoint;
			// Rendernutí textu
			if (RelationStyle == RelationStyle.NormalMode) {
				// Jedna se o normalní čáru
				Line line = new Line(StartPoint, EndPoint);
				float ang = (float)line.GetAngle();
				
				// Shifts the label off the line by one line height of the stereotype font;
				// negating it for negative angles flips the side it moves to.
				int keyHeight = (int)drawer.Graphics.MeasureString("A", Style.StereotypeFont).Height;
				if (ang < 0) {
					keyHeight *= -1;
				}
				line.Translate(keyHeight);
				labelPoint = line.GetMiddle();
				
				
				drawer.DrawRotatedText(
					text,
					Point.Round(labelPoint),
					ang, // Angle
					new StringFormat() { 
						Alignment = StringAlignment.Center }, // Center
					Style);
				
			} else {
				// Jedná se o složitou čáru, vycentrujeme proto text na prostředek zlomové čáry
				labelPoint = DrawingUtils.GetCenterOfPolyline(LinePoints);
				
				// A 5000-wide box centred on the point lets centre alignment place ordinary labels
				// around it without wrapping; the text's top sits at the point.
				int width = 5000;
				drawer.DrawString(
					text,
					Style.TextFont,
					Style.TextBrush,
					new RectangleF(labelPoint.X - width / 2, labelPoint.Y, width, 20),
					new StringFormat() { Alignment = StringAlignment.Center });
			}
		}

		protected override void SetDetailsFromXElement(XElement elem)
		{
		}
	}
}
