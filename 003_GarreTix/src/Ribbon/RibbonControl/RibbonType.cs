namespace GarreTix.Ribbon.RibbonControl {
	/// <summary>
	/// Specifies the visible height of the RibbonControl.
	/// </summary>
	public enum RibbonType {
		/// <summary>
		/// Specifies large state, where all <see cref="RibbonButton"/>s are visible.
		/// </summary>
		Large = 0,

		/// <summary>
		/// Specifies compacted state, where <see cref="RibbonButton"/>s are hidden, but can be shown when drop-down is clicked
		/// </summary>
		Compacted = 1,

		/// <summary>
		/// The same state as Large, under the names the designer and the group layout use.
		/// </summary>
		Standard = Large,
		Default = Large
	}
}
