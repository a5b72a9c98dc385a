namespace ElleRen.DiagramControl
{
	/// <summary>
	/// Chooses how a dropped element is copied into a diagram.
	/// </summary>
	public enum ElementDropType
	{
		None = 0,
		/// <summary>
		/// IndependentCopy makes a separate model element; SharedModelCopy shares one.
		/// </summary>
		IndependentCopy = 1,
		SharedModelCopy = 2,

		// The names the diagram control gives to the drops above: a plain move, a copy with Ctrl
		Cut = None,
		Copy = IndependentCopy,
		CopyIndependent = IndependentCopy,
		CopyShared = SharedModelCopy
	}
}
