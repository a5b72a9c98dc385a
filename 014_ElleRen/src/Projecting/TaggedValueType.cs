/*
 * Kinds of tagged value: single-line text, multiline text, or a model element.
 */
namespace ElleRen.Projecting
{
	public enum TaggedValueType
	{
		TextValue = 1,
		MultiLineText = 2,
		ModelElement = 3
	}
}
