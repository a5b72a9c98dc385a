/*
 * Names the JSON parser states, with None as the default; property names and string values each
 * have a separate apostrophe-quoted variant.
 */
namespace ElleRen.Core.SourceCodeParsing.Json;

public enum JsonParserStatus
{
	None,
	Object,
	PropertyName,
	PropertyNameInApostrophes,
	PropertySeparator,
	PropertyValue,
	ArrayValue,
	StringValue,
	StringValueInApostrophes,
	NumberValue,
	ObjectValue,
	ValueEnd,
	ArrayNextValue,
	UnexpectedValue,
	Comment,
	CommentStart
}
