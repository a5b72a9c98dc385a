namespace GarreTix.Ribbon.RibbonControl {
	/// <summary>
	/// Specifies the type of a <see cref="RibbonTab"/> on the Ribbon control.
	/// </summary>
	public enum RibbonTabType {
		/// <summary>
		/// Standard <see cref="RibbonTab"/>, always visible.
		/// </summary>
		Standard = 0,

		/// <summary>
		/// Contextual <see cref="RibbonTab"/> that appears only when <see cref="RibbonTab.Active"/> is true.
		/// </summary>
		Context = 1,

		/// <summary>
		/// TitleBar <see cref="RibbonTab"/> resides on the TitleBar itself, rather than on main Ribbon area.
		/// </summary>
		TitleBar = 2
	}
}
