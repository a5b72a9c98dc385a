using System;

namespace GarreTix.Ribbon.RibbonControl {
	/// <summary>
	/// Type of animations for non-modal popup. Based on native Win32 AnimateWindow flags
	/// </summary>
	[Flags]
	public enum PopupAnimations {
		/// <summary>
		/// Values are Win32 AnimateWindow flags, so they can be combined, such as Slide with
		/// LeftToRight.
		/// </summary>
		None		= 0x00000000,

		LeftToRight	= 0x00000001,
		RightToLeft	= 0x00000002,
		TopToBottom	= 0x00000004,
		BottomToTop = 0x00000008,

		Center = 0x00000010,
		Slide  = 0x00040000,
		Blend  = 0x00080000,
		Roll   = 0x00100000,		

		/// <summary>
		/// Asks for the system default animation in place of explicit flags.
		/// </summary>
		SystemDefault = 0x00200000
	}
}
