namespace ElleRen.Core.DiagramItems.SysML
{
	/// <summary>
	/// Constants defining the SysML stereotypes needed by the tool.
	/// </summary>
	public static class SysMLStereotypes
	{
		/// <summary>
		/// Stereotype names are lower case; matches by name depend on this exact spelling.
		/// </summary>
		public const string Block = "block";
		public const string Refine = "refine";

		/// <summary>
		/// Relationship stereotypes used on dependencies.
		/// </summary>
		public const string Realization = "realization";
		public const string Deploy = "deploy";
		public const string Manifest = "manifest";
	}
}
