using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.CustomGraphics;

namespace ElleRen.Dialogs.GraphicsEditor
{
	/// <summary>
	/// Sadrži parametre koje diagram tool šalje pri mouse eventima
	/// </summary>
	public class GraphicsEditorMouseEventArgs : MouseEventArgs
	{
		/// <summary>
		/// Point the event was raised at before any conversion; both constructors set it, so it is
		/// never left at its default.
		/// </summary>
		private int originalX;
		
		public int OriginalX
		{
			get { return originalX; }
			set { originalX = value; }
		}
		
		private int originalY;
		
		public int OriginalY
		{
			get { return originalY; }
			set { originalY = value; }
		}
		
		/// <summary>
		/// Built fresh from OriginalX and OriginalY on each read, so changing it has no effect on
		/// the event.
		/// </summary>
		public Point OriginalLocation
		{
			get { return new Point(originalX, originalY); }
		}
		
		private GraphicElement overItem = null;
		
		public GraphicElement OverItem
		{
			get { return overItem; }
			set { overItem = value; }
		}
		
		/// <summary>
		/// Starts out null and neither constructor fills it, so callers must check for null before
		/// using it.
		/// </summary>
		private List<GraphicElement> overItems = null;
		
		public List<GraphicElement> OverItems
		{
			get { return overItems; }
			set { overItems = value; }
		}
		
		private bool controlPressed;
		
		public bool ControlPressed
		{
			get { return controlPressed; }
			set { controlPressed = value; }
		}
		
		private bool shiftPressed;
		
		public bool ShiftPressed
		{
			get { return shiftPressed; }
			set { shiftPressed = value; }
		}
		
		private bool altPressed;
		
		public bool AltPressed
		{
			get { return altPressed; }
			set { altPressed = value; }
		}

		/// <summary>
		/// Creates a new <b>GraphicsEditorMouseEventArgs</b>. This object contains diagram tool location
		/// in diagram coordinates. That means that location does not depend on scrolling or zoom.
		/// </summary>
		public GraphicsEditorMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta, GraphicElement overItem)
			: base(button, clicks, x, y, delta)
		{
			OriginalX = x;
			OriginalY = y;
			this.overItem = overItem;
		}
		
		/// <summary>
		/// Creates a new <b>GraphicsEditorMouseEventArgs</b>. This object contains diagram tool location
		/// in diagram coordinates. That means that location does not depend on scrolling or zoom.
		/// </summary>
		public GraphicsEditorMouseEventArgs(MouseButtons button, int clicks, int originalX, int originalY, int realX, int realY, int delta, GraphicElement overItem)
			: base(button, clicks, realX, realY, delta)
		{
			OriginalX = originalX;
			OriginalY = originalY;
			this.overItem = overItem;
		}
	}
}
