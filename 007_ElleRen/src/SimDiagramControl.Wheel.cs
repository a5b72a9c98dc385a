using System;
using System.Windows.Forms;
using GarreTix.Controls.ThemedControls;
using ElleRen.Properties;

namespace ElleRen
{
	/// <summary>
	/// The modifier key that turns the mouse wheel to one action of the diagram: Default is the
	/// wheel alone, None leaves the action without a wheel.
	/// </summary>
	public enum MouseWheelMode
	{
		None,
		Default,
		Control,
		Shift
	}

	public partial class SimDiagramControl
	{
		/// <summary>
		/// Zooms or scrolls, whichever action the pressed modifier key is set to in the options.
		/// Each wheel notch zooms by a tenth, or scrolls by the system's wheel lines.
		/// </summary>
		public void ProcessMouseWheel(MouseEventArgs e)
		{
			if (!allowedMouseWheelActions || e.Delta == 0)
				return;

			MouseWheelMode mode = ModifierKeys switch
			{
				Keys.None => MouseWheelMode.Default,
				Keys.Control => MouseWheelMode.Control,
				Keys.Shift => MouseWheelMode.Shift,
				_ => MouseWheelMode.None
			};
			if (mode == MouseWheelMode.None)
				return;

			double notches = e.Delta / (double)SystemInformation.MouseWheelScrollDelta;
			if (mode == zoomWheelMode)
			{
				Zoom = (float)(Zoom * Math.Pow(1.1, notches));
			}
			else if (mode == verticalScrollWheelMode)
			{
				SmoothScrollBy(verticalScroll, (int)(-notches * SystemInformation.MouseWheelScrollLines * verticalScroll.SmallChange));
			}
			else if (mode == horizontalScrollWheelMode)
			{
				SmoothScrollBy(horizontalScroll, (int)(-notches * SystemInformation.MouseWheelScrollLines * horizontalScroll.SmallChange));
			}
		}

		/// <summary>
		/// Scrolls both bars to the given values, smoothly when the options ask for it.
		/// </summary>
		private void SmoothScrollTo(ThemedScrollBar horizontal, ThemedScrollBar vertical, int horizontalValue, int verticalValue)
		{
			SmoothScrollBy(horizontal, horizontalValue - horizontal.Value);
			SmoothScrollBy(vertical, verticalValue - vertical.Value);
		}

		/// <summary>
		/// Moves the scroll bar by the amount within its range; with smooth scrolling switched on
		/// in the options it gets there in four steps.
		/// </summary>
		private void SmoothScrollBy(ThemedScrollBar scroll, int amount)
		{
			int target = Math.Max(Math.Min(scroll.Value + amount, scroll.Maximum), scroll.Minimum);
			if (!Settings.Default.SmoothScrolling)
			{
				scroll.Value = target;
				return;
			}
			int start = scroll.Value;
			int step = 0;
			var timer = new System.Windows.Forms.Timer { Interval = 15 };
			timer.Tick += (s, a) =>
			{
				step++;
				scroll.Value = start + (target - start) * step / 4;
				if (step == 4)
				{
					timer.Stop();
					timer.Dispose();
				}
			};
			timer.Start();
		}
	}
}
