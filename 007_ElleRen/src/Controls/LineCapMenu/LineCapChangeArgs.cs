using System;

namespace ElleRen.Controls.LineCapMenu
{
	/// <summary>
	/// The data of a LineCapChangedHandler event: the line cap was changed.
	/// </summary>
	public class LineCapChangeArgs : EventArgs
	{
	}
}
