namespace GarreTix.Ribbon.RibbonControl {
	/// <summary>
	/// Specifies the horizontal alignment of the RibbonHeaderItem on the RibbonBar's TabsArea.
	/// </summary>
	public enum RibbonHeaderItemAlignment {
		/// <summary>
		/// RibbonHeaderItem is located on the left of the TabsArea
		/// </summary>
		Left = 1,

		/// <summary>
		/// RibbonHeaderItem is located on the right of the TabsArea
		/// </summary>
		Right = 2
	}
}
