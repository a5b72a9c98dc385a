using System;

namespace ElleRen.Controls.ElementTypeMenu
{
	/// <summary>
	/// The data of an ElementTypeChangedHandler event: an element type conversion was chosen.
	/// </summary>
	public class ConversionSelectedArgs : EventArgs
	{
	}
}
