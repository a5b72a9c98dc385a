using System;
using System.Linq;
using System.Drawing;
using ElleRen.Canvas;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.DiagramTools.Common
{
	/// <summary>
	/// Tool for panning and zooming the project.
	/// </summary>
	public class PanTool : Tool, IDiagramControlTool
	{
		/// <summary>
		/// The last location of mouse
		/// </summary>
		private Point? lastLocation = null;

		/// <summary>
		/// Gets or sets a value indicating whether panning works without a pressed mouse button.
		/// </summary>
		public bool PanWithoutPressedButton
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the diagram control.
		/// </summary>
		public SimDiagramControl DiagramControl
		{
			get;
			set;
		}

		/// <summary>
		/// Returns value whether tool support or not showing auto-scroll button
		/// </summary>
		public override bool AllowAutoScroll
		{
			get { return false; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PanTool"/> class.
		/// </summary>
		/// <param name="control">The <see cref="DiagramControl"/> instance.</param>
		public PanTool(SimDiagramControl control) :
			base(control == null ? null : control.CanvasProcessor)
		{
			DiagramControl = control;
		}

		/// <summary>
		/// Sent when the digitizer state changes to Tip and the digitizer state's DigitizerTipSwitchEngaged button is down.
		/// </summary>
		/// <param name="e">Pen event arguments</param>
		public override void PenDown(PenEventArgs e)
		{
			base.PenDown(e);
			lastLocation = e.ScreenLocation;
			Canvas.Selection.Clear();
		}

		/// <summary>
		/// Sent when the digitizer has captured the pen and is moving it within detection range.
		/// </summary>
		/// <param name="e">Pen event arguments</param>
		public override void PenMove(PenEventArgs e)
		{
			base.PenMove(e);

			// With PanWithoutPressedButton set, plain hovering pans too, so lastLocation may still
			// be null here.
			if (e.Mode == PenMode.Primary || PanWithoutPressedButton)
			{
				if (lastLocation == null)
				{
					lastLocation = e.ScreenLocation;
				}

				// Screen coordinates are used because the canvas shifts while scrolling; the
				// scroll moves opposite to the pen. For example, dragging down by 10 lowers the
				// vertical scroll value by 10.
				int vertical = DiagramControl.GetVerticalScrollValue() - (e.ScreenLocation.Y - lastLocation.Value.Y);
				int horizontal = DiagramControl.GetHorizontalScrollValue() - (e.ScreenLocation.X - lastLocation.Value.X);

				DiagramControl.SetVerticalScrollValue(vertical);
				DiagramControl.SetHorizontalScrollValue(horizontal);

				// Only the delta since the previous event is applied, so each event's movement
				// counts exactly once.
				lastLocation = e.ScreenLocation;
				Canvas.Invalidate();
			}
		}

		/// <summary>
		/// Sent when the digitizer state changes to OutOfRange or the digitizer state's DigitizerTipSwitchEngaged button is up.
		/// </summary>
		/// <param name="e">Pen event arguments</param>
		public override void PenUp(PenEventArgs e)
		{
			// Clearing this makes the next pan start from its own first location instead of
			// jumping from the old one.
			lastLocation = null;
			base.PenUp(e);
		}

		/// <summary>
		/// Gets the type of concrete diagram element to be instatiated by tool.
		/// </summary>
		/// <returns>Type of concrete diagram element derived from <see cref="IConcreteDiagramElement"/></returns>
		public override Type GetConcreteElementType()
		{
			return null;
		}

		/// <summary>
		/// Gets the type of concrete diagram element to be instatiated by tool.
		/// </summary>
		/// <returns>Type of concrete diagram element derived from <see cref="IConcreteDiagramElement"/></returns>
		public override Type GetElementType()
		{
			return null;
		}
	}
}
