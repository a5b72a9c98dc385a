namespace ElleRen.Core.DiagramItems.Uml
{
	/// <summary>
	/// Options for whether an empty attributes/operations compartment divider should be shown for a Class.
	/// </summary>
	public enum CompartmentSeparatorVisibility
	{
		AlwaysVisible,
		/// <summary>
		/// Hides the divider only when the compartment has no entries.
		/// </summary>
		HiddenForEmptyCompartment,
		AlwaysHidden
	}
}
