/*
 * Draws the shared visual parts of a BPMN activity shape: a row of activity markers centred along
 * the bottom edge and one task-type icon near the top-left corner. DrawMarkers and DrawTaskTypes
 * are protected entry points for derived shapes. Each reads the BpmnActivity behind ModelElement
 * and sends each marker or the task type to a private routine that draws into a small rectangle
 * using the item's Style pen, border colour and background. Icons built from coordinate tables
 * scale every point by the rectangle's height and then shift it by the rectangle's top-left
 * corner.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Utils;


namespace ElleRen.Core.DiagramItems.Bpmn
{
	/// <summary>
	/// Abstract base for concrete BPMN activity shapes; on top of ConcreteEntity it fixes a default
	/// size and adds marker and task-icon drawing, which assumes the wrapped model element is a
	/// BpmnActivity.
	/// </summary>
	[Serializable]
	public abstract class ConcreteBpmnActivity : ConcreteEntity
	{
		/// <summary>
		/// Does no setup of its own beyond the base class's parameterless constructor.
		/// </summary>
		protected ConcreteBpmnActivity()
		{
			
		}
		
		public ConcreteBpmnActivity(BpmnActivity item)
			: base(item)
		{
		}
		
		/// <summary>
		/// Unlike the single-argument constructor, this one hands explicit bounds to ConcreteEntity
		/// instead of leaving their choice to the base.
		/// </summary>
		public ConcreteBpmnActivity(BpmnActivity item, RectangleF bounds)
			: base(item, bounds)
		{
			
		}
		
		/// <summary>
		/// A new activity starts at the origin, 110 wide and 70 tall; callers reposition it
		/// afterwards.
		/// </summary>
		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 110, 70);
		}
		
		protected void DrawMarkers(DiagramDrawer drawer, DrawingParameters param)
		{
			// The cast throws InvalidCastException if ModelElement is not a BpmnActivity.
			BpmnActivity activity = (BpmnActivity) ModelElement;
			// Each marker takes an 18-unit slot: a 16-unit icon plus a 2-unit gap. For example,
			// three markers give width 54; in a box at x 0 and 110 wide, startpoint is (110 - 54)
			// / 2 = 28, so icons sit at x 28, 46 and 64. With no markers the width is 0 and the
			// loop draws nothing.
			int width = activity.ActivityMarkers.Count * 18;
			// The cast to int truncates. If there are more markers than fit, width exceeds the box
			// and startpoint falls left of the shape.
			int startpoint = (int)(bounds.Left + (bounds.Width - width) / 2);
			for (int i = 0; i < activity.ActivityMarkers.Count; i++)
			{				
				// This local rectangle shadows the field, so the field is reached through
				// this.bounds. Icons are 16×16 with their top 18 units above the bottom edge,
				// which leaves a 2-unit margin below.
				RectangleF bounds = new RectangleF(startpoint + i * 18, this.bounds.Bottom - 18, 16, 16);
				
				// A marker value that matches none of these branches draws nothing but still uses
				// its slot.
				if (activity.ActivityMarkers[i] == ActivityMarker.SubProcessMarker)
					DrawSubProcessMarker(drawer, param, bounds);
				else if (activity.ActivityMarkers[i] == ActivityMarker.LoopMarker)
					DrawLoopMarker(drawer, param, bounds);
				else if (activity.ActivityMarkers[i] == ActivityMarker.ParallelMiMarker)
					DrawParallelMiMarker(drawer, param, bounds);
				else if (activity.ActivityMarkers[i] == ActivityMarker.SequentialMiMarker)
					DrawSequentialMiMarker(drawer, param, bounds);
				else if (activity.ActivityMarkers[i] == ActivityMarker.AdHocMarker)
					DrawAdHocMarker(drawer, param, bounds);
				else if (activity.ActivityMarkers[i] == ActivityMarker.CompensationMarker)
					DrawCompensationMarker(drawer, param, bounds);
			}
		}
		
		protected void DrawTaskTypes(DiagramDrawer drawer, DrawingParameters param)
		{
			BpmnActivity activity = (BpmnActivity) ModelElement;
			// The icon box is 20×20, inset 10 units from the shape's left edge and 5 from its top.
			RectangleF bounds = new RectangleF(10 + this.bounds.X, 5 + this.bounds.Y, 20, 20);
			
			// These are separate ifs rather than an else-chain, but a single TaskType value
			// matches at most one. A value not listed here draws no icon.
			if (activity.TaskType == TaskType.SendTask)
				DrawSendTaskType(drawer, param, bounds);
			
			if (activity.TaskType == TaskType.ReceiveTask)
				DrawReceiveTaskType(drawer, param, bounds);
			
			if (activity.TaskType == TaskType.UserTask)
				DrawUserTaskType(drawer, param, bounds);	
			
			if (activity.TaskType == TaskType.ManualTask)
				DrawManualTaskType(drawer, param, bounds);
			
			if (activity.TaskType == TaskType.BusinessRuleTask)
				DrawBusinessRuleTaskType(drawer, param, bounds);			
			
			if (activity.TaskType == TaskType.ServiceTask)
				DrawServiceTaskType(drawer, param, bounds);
			
			if (activity.TaskType == TaskType.ScriptTask)
				DrawScriptTaskType(drawer, param, bounds);
		}
		
		/// <summary>
		/// Draws a boxed plus sign: the background is filled, then the square is outlined, then the
		/// two strokes are drawn.
		/// </summary>
		private void DrawSubProcessMarker(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
		{			
			drawer.FillRectangle(Style.GetBackgroundBrush(drawer, Rectangle.Round(bounds)), bounds);			
			drawer.DrawRectangle(Style.Border.BorderPen, bounds);
			
			// The centre is truncated to whole units. The strokes stop a sixth of the size short
			// of each edge; in a 16-unit box they are inset about 2.67.
			int middle = (int)(bounds.X + bounds.Width / 2);
			int center = (int)(bounds.Y + bounds.Height / 2);
			drawer.DrawLine(Style.Border.BorderPen, middle, bounds.Y + bounds.Height / 6, middle, bounds.Bottom - bounds.Height / 6);
			drawer.DrawLine(Style.Border.BorderPen, bounds.X + bounds.Width / 6,  center, bounds.Right - bounds.Width / 6, center);
		}
		
		private void DrawLoopMarker(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
		{
			// Draws an open arc inside the box, then places a two-stroke arrowhead at the point
			// RotatePoint returns for the box centre, 315 and a radius of half the width.
			drawer.DrawArc(Style, bounds, 135, 315);
			PointF start = DrawingUtils.RotatePoint(DrawingUtils.GetCenterOfRectangle(bounds), 315, bounds.Width / 2);
			// Each arrowhead stroke is a sixth of the box size: one runs left and one runs up from
			// the arc end.
			drawer.DrawLine(Style.Border.BorderPen, start.X, start.Y, start.X - bounds.Width/6, start.Y);
			drawer.DrawLine(Style.Border.BorderPen, start.X, start.Y, start.X, start.Y - bounds.Height/6);
		}		
		
		private void DrawParallelMiMarker(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
		{
			// Three vertical bars, each a fifth of the width, at 0, 2/5 and 4/5 across, so bars
			// and gaps alternate. In a 16-unit box they are 3.2 wide at offsets 0, 6.4 and 12.8.
			drawer.FillRectangle(new SolidBrush(Style.Border.BorderColor), new RectangleF(bounds.X, bounds.Y, bounds.Width / 5, bounds.Height));
			drawer.FillRectangle(new SolidBrush(Style.Border.BorderColor), new RectangleF(bounds.X + bounds.Width / 5 * 2, bounds.Y, bounds.Width / 5, bounds.Height));
			drawer.FillRectangle(new SolidBrush(Style.Border.BorderColor), new RectangleF(bounds.X + bounds.Width / 5 * 4, bounds.Y, bounds.Width / 5, bounds.Height));
		}
		
		private void DrawSequentialMiMarker(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
		{
			// Three full-width horizontal bars, each a fifth of the height tall, stacked with gaps
			// between them.
			drawer.FillRectangle(new SolidBrush(Style.Border.BorderColor), new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height / 5));
			drawer.FillRectangle(new SolidBrush(Style.Border.BorderColor), new RectangleF(bounds.X, bounds.Y + bounds.Height / 5 * 2, bounds.Width, bounds.Height / 5));
			drawer.FillRectangle(new SolidBrush(Style.Border.BorderColor), new RectangleF(bounds.X, bounds.Y + bounds.Width / 5 * 4, bounds.Width, bounds.Height / 5));
		}
		
		private void DrawAdHocMarker(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
		{
			// A single cubic Bezier from the left-middle to the right-middle point. Its control
			// points sit a third in at the top and a third in from the right at the bottom, which
			// gives an S-shaped wave.
			drawer.DrawBezier(Style.Border.BorderPen, new PointF(bounds.X, bounds.Y + bounds.Height / 2),
								new PointF(bounds.X + bounds.Width / 3, bounds.Y), new PointF(bounds.Right - bounds.Width / 3, bounds.Bottom),
							  new PointF(bounds.Right, bounds.Y + bounds.Height / 2));
		}
		
		private void DrawCompensationMarker(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
		{
			// Two left-pointing triangles side by side. Each has its apex at mid-height and a
			// vertical base spanning from 1/4 to 3/4 of the height; the second is shifted right by
			// half the width.
			PointF[] firstTriangle = new PointF[] {
			                                     	new PointF(bounds.X, bounds.Y + bounds.Height / 2),
			                                     	new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 4),
			                                     	new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 4 * 3),
			};
			PointF[] secondTriangle = new PointF[] {
			                                     	new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2),
			                                     	new PointF(bounds.Right, bounds.Y + bounds.Height / 4),
			                                     	new PointF(bounds.Right, bounds.Y + bounds.Height / 4 * 3),
			};
			
			drawer.DrawPolygon(Style.Border.BorderPen, firstTriangle);
			drawer.DrawPolygon(Style.Border.BorderPen, secondTriangle);
		}
		
		private void DrawSendTaskType(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
		{
			// Envelope outline: a V-shaped flap from the quarter-height line down to the centre.
			PointF[] envelope = new PointF[] {
			    new PointF(bounds.X,bounds.Y + bounds.Height / 4), new PointF(bounds.Right, bounds.Y + bounds.Height / 4),
			    new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2)
			};
			
			// The body is pushed down by a twentieth of the height so a thin gap shows under the
			// flap. In a 20-unit box the gap is 1, the flap top is at y + 5 and the V tip at y +
			// 10.
			float flap = bounds.Height /20;
			// Five-point body: the notched top follows the flap's V, and the sides run down to
			// three-quarter height.
			PointF[] flap2 = new PointF[] {
			    new PointF(bounds.X, bounds.Y + bounds.Height /4 + flap), new PointF(bounds.X + bounds.Width / 2,bounds.Y + bounds.Height /2 + flap),
			    new PointF(bounds.Right, bounds.Y + bounds.Height /4 + flap), new PointF(bounds.Right,bounds.Y + bounds.Height /4 * 3),
			    new PointF(bounds.X,bounds.Y + bounds.Height /4 * 3)
			};
			
			drawer.DrawPolygon(Style.Border.BorderPen, envelope);
			drawer.DrawPolygon(Style.Border.BorderPen, flap2);
		}
		
		/// <summary>
		/// Uses the same geometry as DrawSendTaskType, but both polygons are filled with the border
		/// colour instead of outlined.
		/// </summary>
		private void DrawReceiveTaskType(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
		{
			PointF[] envelope = new PointF[] {
			    new PointF(bounds.X,bounds.Y + bounds.Height / 4), new PointF(bounds.Right, bounds.Y + bounds.Height / 4),
			    new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2)
			};
			
			float flap = bounds.Height /20;
			PointF[] flap2 = new PointF[] {
			    new PointF(bounds.X, bounds.Y + bounds.Height /4 + flap), new PointF(bounds.X + bounds.Width / 2,bounds.Y + bounds.Height /2 + flap),
			    new PointF(bounds.Right, bounds.Y + bounds.Height /4 + flap), new PointF(bounds.Right,bounds.Y + bounds.Height /4 * 3),
			    new PointF(bounds.X,bounds.Y + bounds.Height /4 * 3)
			};
			
			drawer.FillPolygon(new SolidBrush(Style.Border.BorderColor), envelope);
			drawer.FillPolygon(new SolidBrush(Style.Border.BorderColor), flap2);
		}
		
		private void DrawUserTaskType(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
		{
			// Every coordinate is a fraction of the height only, so the figure is h by h whatever
			// the box width; the 20×20 icon box is square. For h = 20, the first point (0.3410,
			// 0.4504) becomes (6.82, 9.008) before offsetting.
			float h = bounds.Height;
			
			PointF[] bodyFace = new PointF[] {
			    new PointF(0.3410f * h, 0.4504f * h),
			    new PointF(0.3410f * h, 0.5344f * h),
			    new PointF(0.3791f * h, 0.5916f * h),
			    new PointF(0.4629f * h, 0.6259f * h),
			    new PointF(0.5867f * h, 0.6259f * h),
			    new PointF(0.6533f * h, 0.6030f * h),
			    new PointF(0.7010f * h, 0.5458f * h),
			    new PointF(0.7200f * h, 0.4447f * h)
			};
			
			PointF[] head = new PointF[] { new PointF( 0.2933f * h, 0.3206f * h),
				new PointF(0.3791f * h, 0.2614f * h),
				new PointF(0.4629f * h, 0.2309f * h),
				new PointF(0.5829f * h, 0.2385f * h),
				new PointF(0.6667f * h, 0.2328f * h),
				new PointF(0.7362f * h, 0.1823f * h),
				new PointF(0.6933f * h, 0.0935f * h),
				new PointF(0.6248f * h, 0.0267f * h),
				new PointF(0.5562f * h, 0.0000f * h),
				new PointF(0.4724f * h, 0.0038f * h),
				new PointF(0.3791f * h, 0.0515f * h),
				new PointF(0.2990f * h, 0.1279f * h),
				new PointF(0.2781f * h, 0.2424f * h)
			};
			
			// The back-and-forth runs at x 0.7943 and 0.2114 (down to about 0.8 and back) trace
			// short vertical strokes inside one polygon, so the arm lines need no separate calls.
			PointF[] body = new PointF[] {
				new PointF(0.0000f * h, 1.0000f * h),
				new PointF(0.0000f * h, 0.6737f * h),
				new PointF(0.1467f * h, 0.5401f * h),
				new PointF(0.2552f * h, 0.4714f * h),
				new PointF(0.3410f * h, 0.4504f * h),
				new PointF(0.3924f * h, 0.4122f * h),
				new PointF(0.3505f * h, 0.3893f * h),
				new PointF(0.2933f * h, 0.3206f * h),
				new PointF(0.2781f * h, 0.2424f * h),
				new PointF(0.2990f * h, 0.1279f * h),
				new PointF(0.3791f * h, 0.0515f * h),
				new PointF(0.4724f * h, 0.0038f * h),
				new PointF(0.5562f * h, 0.0000f * h),
				new PointF(0.6248f * h, 0.0267f * h),
				new PointF(0.6933f * h, 0.0935f * h),
				new PointF(0.7238f * h, 0.1450f * h),
				new PointF(0.7486f * h, 0.2195f * h),
				new PointF(0.7391f * h, 0.3072f * h),
				new PointF(0.6952f * h, 0.3779f * h),
				new PointF(0.6514f * h, 0.4218f * h),
				new PointF(0.7200f * h, 0.4447f * h),
				new PointF(0.8610f * h, 0.5153f * h),
				new PointF(1.0000f * h, 0.6603f * h),
				new PointF(1.0000f * h, 1.0000f * h),
				new PointF(0.7943f * h, 1.0000f * h),
				new PointF(0.7943f * h, 0.8090f * h),
				new PointF(0.7943f * h, 1.0000f * h),
				new PointF(0.2114f * h, 1.0000f * h),
				new PointF(0.2114f * h, 0.8072f * h),
				new PointF(0.2114f * h, 1.0000f * h)
			};
			
			// The tables are relative to (0, 0); the offset moves them into the icon box.
			body = DrawingUtils.OffsetPoints(body, new PointF(bounds.X, bounds.Y));
			head = DrawingUtils.OffsetPoints(head, new PointF(bounds.X, bounds.Y));
			bodyFace = DrawingUtils.OffsetPoints(bodyFace, new PointF(bounds.X, bounds.Y));
			
			// Order matters: the body is filled and outlined first, then the collar line is drawn,
			// and the head is filled last so it sits on top.
			drawer.FillPolygon(new SolidBrush(Style.Background.BackgroundColor), body);
			drawer.DrawPolygon(Style.Border.BorderPen, body);
			drawer.DrawPolygon(Style.Border.BorderPen, bodyFace);
			drawer.FillPolygon(new SolidBrush(Style.Border.BorderColor), head);
		}
		
		private void DrawManualTaskType(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
		{
			// As in the user icon, every point is scaled by the height alone.
			float h = bounds.Height;
			
			// Points that step back inward, such as 0.2845 between 0.4959 and 0.9447, trace the
			// lines between fingers inside a single closed polygon.
			PointF[] flap = new PointF[] {
				new PointF(0.0016f * h, 0.2025f * h),
				new PointF(0.1724f * h, 0.0000f * h),
				new PointF(0.6033f * h, 0.0000f * h),
				new PointF(0.5854f * h, 0.0973f * h),
				new PointF(0.4959f * h, 0.1815f * h),
				new PointF(0.2845f * h, 0.1815f * h),
				new PointF(0.9447f * h, 0.1815f * h),
				new PointF(1.0000f * h, 0.2551f * h),
				new PointF(1.0000f * h, 0.3289f * h),
				new PointF(0.9350f * h, 0.3866f * h),
				new PointF(0.5057f * h, 0.3866f * h),
				new PointF(0.9041f * h, 0.3866f * h),
				new PointF(0.9740f * h, 0.4519f * h),
				new PointF(0.9740f * h, 0.5288f * h),
				new PointF(0.9024f * h, 0.6269f * h),
				new PointF(0.5203f * h, 0.6264f * h),
				new PointF(0.8813f * h, 0.6269f * h),
				new PointF(0.9285f * h, 0.7022f * h),
				new PointF(0.9285f * h, 0.7708f * h),
				new PointF(0.8894f * h, 0.8284f * h),
				new PointF(0.5073f * h, 0.8284f * h),
				new PointF(0.8065f * h, 0.8284f * h),
				new PointF(0.8488f * h, 0.8836f * h),
				new PointF(0.8488f * h, 0.9631f * h),
				new PointF(0.7921f * h, 1.0000f * h),
				new PointF(0.0957f * h, 0.9994f * h),
				new PointF(0.0000f * h, 0.8731f * h)
			};
			
			// Moves the height-scaled outline from the origin into the icon box.
			flap = DrawingUtils.OffsetPoints(flap, new PointF(bounds.X, bounds.Y));
			
			drawer.FillPolygon(new SolidBrush(Style.Background.BackgroundColor), flap);
			drawer.DrawPolygon(Style.Border.BorderPen, flap);
		}
		
		private void DrawBusinessRuleTaskType(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
		{
			// The table frame covers the lower four-fifths of the box, leaving the top fifth
			// empty.
			RectangleF frame = new RectangleF(bounds.X, bounds.Y + bounds.Height / 5, bounds.Width, bounds.Height - bounds.Height / 5);
			drawer.FillRectangle(Style.GetBackgroundBrush(drawer, Rectangle.Round(frame)), bounds);
			
			drawer.DrawRectangle(Style.Border.BorderPen, frame);
			
			// Rows are a fifth of the frame height. In a 20-unit box the frame is 16 tall and step
			// is 3.2, so lines fall at 3.2 and 9.6 below the frame top, and the column divider is
			// 6.4 from its left edge.
			float step = frame.Height / 5;
			
			drawer.DrawLine(Style.Border.BorderPen, frame.X, frame.Y + step, frame.Right, frame.Y + step);
			drawer.DrawLine(Style.Border.BorderPen, frame.X, frame.Y + step * 3, frame.Right, frame.Y + step * 3);
			// The column divider starts at the first row line, so the header row stays undivided.
			drawer.DrawLine(Style.Border.BorderPen, frame.X + (step * 2), frame.Y + step, frame.X + (step * 2), frame.Bottom);
		}
		
		private void DrawServiceTaskType(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
		{
			float h = bounds.Height;
			
			// The two gear outlines share edge points, for example (0.2040, 0.5347) to (0.2040,
			// 0.6586) and (0.5436, 0.1998), so they meet edge to edge.
			PointF[] turningWheel = new PointF[] {
				new PointF(0.4629f * h, 0.1632f * h),
				new PointF(0.5245f * h, 0.1899f * h),
				new PointF(0.6381f * h, 0.0757f * h),
				new PointF(0.7253f * h, 0.1633f * h),
				new PointF(0.6669f * h, 0.2220f * h),
				new PointF(0.6669f * h, 0.1998f * h),
				new PointF(0.5436f * h, 0.1998f * h),
				new PointF(0.5436f * h, 0.3613f * h),
				new PointF(0.5360f * h, 0.3633f * h),
				new PointF(0.3663f * h, 0.5347f * h),
				new PointF(0.2040f * h, 0.5347f * h),
				new PointF(0.2040f * h, 0.6586f * h),
				new PointF(0.2234f * h, 0.6586f * h),
				new PointF(0.1579f * h, 0.7245f * h),
				new PointF(0.0707f * h, 0.6369f * h),
				new PointF(0.1855f * h, 0.5215f * h),
				new PointF(0.1606f * h, 0.4588f * h),
				new PointF(0.0000f * h, 0.4588f * h),
				new PointF(0.0000f * h, 0.3348f * h),
				new PointF(0.1623f * h, 0.3349f * h),
				new PointF(0.1889f * h, 0.2729f * h),
				new PointF(0.0753f * h, 0.1587f * h),
				new PointF(0.1625f * h, 0.0711f * h),
				new PointF(0.2773f * h, 0.1864f * h),
				new PointF(0.3396f * h, 0.1615f * h),
				new PointF(0.3396f * h, 0.0000f * h),
				new PointF(0.4629f * h, 0.0000f * h)
			};
			
			PointF[] smallWheel = new PointF[] {
				new PointF(0.6669f * h, 0.3630f * h),
				new PointF(0.7285f * h, 0.3897f * h),
				new PointF(0.8421f * h, 0.2755f * h),
				new PointF(0.9293f * h, 0.3631f * h),
				new PointF(0.8145f * h, 0.4785f * h),
				new PointF(0.8394f * h, 0.5412f * h),
				new PointF(1.0000f * h, 0.5412f * h),
				new PointF(1.0000f * h, 0.6651f * h),
				new PointF(0.8377f * h, 0.6651f * h),
				new PointF(0.8111f * h, 0.7271f * h),
				new PointF(0.9247f * h, 0.8413f * h),
				new PointF(0.8375f * h, 0.9289f * h),
				new PointF(0.7228f * h, 0.8136f * h),
				new PointF(0.6604f * h, 0.8386f * h),
				new PointF(0.6604f * h, 1.0000f * h),
				new PointF(0.5371f * h, 1.0000f * h),
				new PointF(0.5371f * h, 0.8368f * h),
				new PointF(0.4755f * h, 0.8101f * h),
				new PointF(0.3619f * h, 0.9243f * h),
				new PointF(0.2747f * h, 0.8367f * h),
				new PointF(0.3895f * h, 0.7213f * h),
				new PointF(0.3646f * h, 0.6586f * h),
				new PointF(0.2040f * h, 0.6586f * h),
				new PointF(0.2040f * h, 0.5347f * h),
				new PointF(0.3663f * h, 0.5347f * h),
				new PointF(0.3929f * h, 0.4727f * h),
				new PointF(0.2793f * h, 0.3585f * h),
				new PointF(0.3664f * h, 0.2709f * h),
				new PointF(0.4812f * h, 0.3863f * h),
				new PointF(0.5436f * h, 0.3613f * h),
				new PointF(0.5436f * h, 0.1998f * h),
				new PointF(0.6669f * h, 0.1998f * h)
			};
			
			turningWheel = DrawingUtils.OffsetPoints(turningWheel, new PointF(bounds.X, bounds.Y));
			smallWheel = DrawingUtils.OffsetPoints(smallWheel, new PointF(bounds.X, bounds.Y));
			
			// Each gear is filled with the background and then outlined. The small wheel is drawn
			// second, so its fill covers any overlap with the first gear.
			drawer.FillPolygon(new SolidBrush(Style.Background.BackgroundColor), turningWheel);
			drawer.DrawPolygon(Style.Border.BorderPen, turningWheel);
			
			drawer.FillPolygon(new SolidBrush(Style.Background.BackgroundColor), smallWheel);
			drawer.DrawPolygon(Style.Border.BorderPen, smallWheel);
		}
		
		private void DrawScriptTaskType(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds)
		{
			// Builds a scroll outline: an S-curve down the left side from a quarter-width inset at
			// the top to the bottom-left corner, a line along the bottom, a mirrored S-curve up
			// the right side, and a line back along the top.
			GraphicsPath gp = new GraphicsPath();
			
			gp.AddBezier(new PointF(bounds.X + bounds.Width/4, bounds.Y), new PointF(bounds.X - bounds.Width/4, bounds.Y + bounds.Height/4),
			            new PointF(bounds.X + bounds.Width/2, bounds.Bottom - bounds.Height/4), new PointF(bounds.X, bounds.Bottom));
			gp.AddLine(bounds.X, bounds.Bottom, bounds.Right - bounds.Width/4, bounds.Bottom);
			gp.AddBezier(new PointF(bounds.Right - bounds.Width/4, bounds.Bottom), new PointF(bounds.Right + bounds.Width/4, bounds.Bottom - bounds.Height/4),
			            new PointF(bounds.Right - bounds.Width/2, bounds.Y + bounds.Height/4), new PointF(bounds.Right, bounds.Y));
			gp.AddLine(bounds.Right, bounds.Y, bounds.X + bounds.Width/4, bounds.Y);
			
			drawer.DrawPath(Style.Border.BorderPen, gp);
			
			// The brush is disposed when the using block ends.
			using (Brush brush = new SolidBrush(Style.Border.BorderColor))
			{
				// Four bars, each a ninth of the height, start at 1, 3, 5 and 7 ninths, so bars
				// and gaps alternate. Bar width is W − 2·W/10 − W/4 = 0.55W; for a 20-unit box
				// that is 11 wide and about 2.22 tall.
				float dist = bounds.Height / 9;
				float fillerHeight = bounds.Width/10;
				
				float width = bounds.Width - (2 * fillerHeight) - (bounds.Width / 4);
				
				drawer.FillRectangle(brush, new RectangleF(bounds.X + bounds.Width/6, bounds.Y + dist, width, dist));
				drawer.FillRectangle(brush, new RectangleF(bounds.X + bounds.Width/6, bounds.Y + dist * 3, width, dist));
				// The lower two bars start at a quarter of the width rather than a sixth, which
				// shifts them right to follow the scroll's slant.
				drawer.FillRectangle(brush, new RectangleF(bounds.X + bounds.Width/4, bounds.Y + dist * 5, width, dist));
				drawer.FillRectangle(brush, new RectangleF(bounds.X + bounds.Width/4, bounds.Y + dist * 7, width, dist));
			}
		}
	}
}
