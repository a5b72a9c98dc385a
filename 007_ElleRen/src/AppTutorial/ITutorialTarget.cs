using System;
using System.Drawing;

namespace ElleRen.AppTutorial
{
	/// <summary>
	/// A target for highlighting. Targets are meant to be used as temporary objects for providing
	/// relative positioning information. 
	/// </summary>
	public interface ITutorialTarget
	{
		/// <summary>
		/// Position and size of the target. X, Y, Width and Height describe the same rectangle.
		/// </summary>
		Rectangle Bounds { get; }

		int X { get; }
		int Y { get; }
		int Width { get; }
		int Height { get; }

		event EventHandler Click;

		/// <summary>
		/// Maps a point given relative to this target into screen coordinates.
		/// </summary>
		Point PointToScreen(Point point);
	}
}
