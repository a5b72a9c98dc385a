/*
 * Member visibility levels, numbered 0 to 3 from private to public.
 */
namespace ElleRen.Projecting
{
	public enum VisibilityModifier
	{
		Private = 0, Protected = 1, Package = 2, Public = 3
	}
}
