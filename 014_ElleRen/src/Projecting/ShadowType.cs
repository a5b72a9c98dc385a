/*
 * Shadow drawing styles: flat or smooth.
 */
namespace ElleRen.Projecting
{
	public enum ShadowType
	{
		Flat = 0,
		Smooth = 1
	}
}
