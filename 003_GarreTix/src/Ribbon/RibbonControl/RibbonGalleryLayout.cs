namespace GarreTix.Ribbon.RibbonControl {
	/// <summary>
	/// Specifies how the RibbonGalleryControl will layout its rows and columns.
	/// </summary>
	public enum RibbonGalleryLayout {
		/// <summary>
		/// RibbonGalleryControl will create as many columns as the defined <see cref="RibbonGalleryGroup.ColumnWidth"/> value allows (but at least one)
		/// </summary>
		Flow = 1,

		/// <summary>
		/// RibbonGalleryControl will only have one column. <see cref="RibbonGalleryGroup.ColumnWidth"/> will be ignored 
		/// </summary>
		Stack = 2
	}
}
