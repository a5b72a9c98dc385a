/*
 * Extends the WinForms mouse event arguments with a second stored coordinate pair, the graphic
 * element under the pointer, a list of elements and three modifier-key flags, so each editor tool
 * gets one object per mouse event. The base X, Y and Location hold the pair passed as realX/realY
 * (or x/y), while OriginalX/OriginalY keep the other pair. The tools read Location, X, Y, Button
 * and the key flags from it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ElleRen.Dialogs.GraphicsEditor
{
	public class GraphicsEditorMouseEventArgs : MouseEventArgs
	{
		#region Variables

		private int originalX;
		private int originalY;
		private Core.CustomGraphics.GraphicElement overItem;
		private List<Core.CustomGraphics.GraphicElement> overItems;
		private bool controlPressed;
		private bool shiftPressed;
		private bool altPressed;

		#endregion

		#region Properties

		public int OriginalX
		{
			get { return originalX; }
			set { originalX = value; }
		}

		public int OriginalY
		{
			get { return originalY; }
			set { originalY = value; }
		}

		/// <summary>
		/// Built fresh from the two stored fields on every read, so later changes to OriginalX or
		/// OriginalY show up here.
		/// </summary>
		public Point OriginalLocation
		{
			get { return new Point(originalX, originalY); }
		}

		public Core.CustomGraphics.GraphicElement OverItem
		{
			get { return overItem; }
			set { overItem = value; }
		}

		public List<Core.CustomGraphics.GraphicElement> OverItems
		{
			get { return overItems; }
			set { overItems = value; }
		}

		public bool ControlPressed
		{
			get { return controlPressed; }
			set { controlPressed = value; }
		}

		public bool ShiftPressed
		{
			get { return shiftPressed; }
			set { shiftPressed = value; }
		}

		public bool AltPressed
		{
			get { return altPressed; }
			set { altPressed = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Uses one pair for both locations, e.g. x=10, y=20 gives Location (10,20) and
		/// OriginalLocation (10,20); OverItems and the key flags keep their defaults (null, false)
		/// until set.
		/// </summary>
		public GraphicsEditorMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta, Core.CustomGraphics.GraphicElement overItem)
			: base(button, clicks, x, y, delta)
		{
			OriginalX = x;
			OriginalY = y;
			this.overItem = overItem;
		}

		/// <summary>
		/// realX/realY become the base X, Y and Location that tools read; originalX/originalY go
		/// only to OriginalX/OriginalY.
		/// </summary>
		public GraphicsEditorMouseEventArgs(MouseButtons button, int clicks, int originalX, int originalY, int realX, int realY, int delta, Core.CustomGraphics.GraphicElement overItem)
			: base(button, clicks, realX, realY, delta)
		{
			OriginalX = originalX;
			OriginalY = originalY;
			this.overItem = overItem;
		}

		#endregion
	}
}
