namespace GarreTix.Ribbon.RibbonControl {
	/// <summary>
	/// Specifies how the group get it's buttons rendered.
	/// </summary>
	public enum RibbonGroupDisplayStyle {
		/// <summary>
		/// Large buttons with large texts will be displayed.
		/// </summary>
		Full = 0,

		/// <summary>
		/// Large buttons with texts will be displayed if possible.
		/// </summary>
		LargeAndSmallButtons = 1,

		/// <summary>
		/// A large button will be displayed if possible
		/// </summary>
		LargeButtonAndIcons = 2,

		/// <summary>
		/// Buttons will be displayed with their texts using small icons.
		/// </summary>
		SmallButtons = 3,
		/// <summary>
		/// Buttons will be displayed with only small icons.
		/// </summary>
		SmallIcons = 4,

		/// <summary>
		/// One single button will be displayed where all buttons will be shown as drop-down menu items.
		/// </summary>
		OneButton = 5
	}
}
