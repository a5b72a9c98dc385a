/*
 * Rendering quality steps, numbered 0 to 2: draft, normal, best.
 */
namespace ElleRen.Projecting.Settings
{
	public enum RenderingQuality
	{
		Draft = 0, Normal = 1, Best = 2
	}
}
