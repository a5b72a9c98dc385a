/*
 * Navigability setting: 0 means unspecified, 1 navigable, and 2 unnavigable.
 */
namespace ElleRen.DiagramItems.UmlObjects
{
	public enum UmlRelationshipNavigability
	{
		Unspecified = 0, Navigable = 1, Unnavigable = 2
	}
}
