namespace ElleRen.Core.DiagramRendering
{
	/// <summary>
	/// The lengths relationship ends are drawn with, before the style's CapSize scales them. An
	/// open arrow's arms are twice the default width long, as RelationshipCaps draws them (20).
	/// </summary>
	public static class CapSizes
	{
		public const float DefaultDrawWidth = 10f;
	}
}
