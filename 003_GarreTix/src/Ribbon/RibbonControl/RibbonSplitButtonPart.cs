namespace GarreTix.Ribbon.RibbonControl {
	/// <summary>
	/// Specifies which part of a split button the mouse is over.
	/// </summary>
	public enum RibbonSplitButtonPart {
		/// <summary>
		/// Mouse is over the button part of the split button.
		/// </summary>
		Button,
		/// <summary>
		/// Mouse is over the drop-down part of the split button.
		/// </summary>
		DropDownButton
	}
}
