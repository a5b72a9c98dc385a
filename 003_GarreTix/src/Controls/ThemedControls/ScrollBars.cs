/*
 * Enumerations for a themed scroll bar: the part under the pointer, its orientation, the kind of
 * scroll event and an up/down direction.
 */
using System.Windows.Forms;
using GarreTix.Common;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Button;

namespace GarreTix.Controls.ThemedControls
{
	public enum ScrollBarPart
	{
		None,
		DecrementButton,
		LargeDecrementArea,
		Thumb,
		LargeIncrementArea,
		IncrementButton
	}

	public enum ThemedScrollOrientation
	{
		Vertical,
		Horizontal
	}

	/// <summary>
	/// Inside this namespace this name takes precedence over the System.Windows.Forms enum of the
	/// same name.
	/// </summary>
	public enum ScrollEventType
	{
		SmallDecrement,
		SmallIncrement,
		LargeDecrement,
		LargeIncrement,
		ThumbPosition,
		ThumbTrack,
		First,
		Last,
		EndScroll
	}

	internal enum UpDownAction
	{
		None,
		Down,
		Up
	}
}
