namespace GarreTix.Ribbon.RibbonControl {
	/// <summary>
	/// Specifies how the RibbonGroup will layout it's <c>RibbonGroupItems</c>
	/// </summary>
	public enum RibbonGroupLayout {
		/// <summary>
		/// Specifies that the layout is undefined. Used only as temporary value when displaying in long and compact modes.
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// <c>RibbonGroupItems</c> will be layouted in pairs of two (or three) one on a top, other below him.
		/// </summary>
		TopBottom = 1,

		/// <summary>
		/// <c>RibbonGroupItems</c> will be layouted in single row, one next to other. If the wrapping is supported from <c>GroupDisplayStyle</c> they will be wrapped around.
		/// </summary>
		LeftRight = 2,
		Default = Undefined,
		SingleColumn = Undefined,
		Medium = Undefined,
		Columns = TopBottom,
		Rows = LeftRight
	}
}
