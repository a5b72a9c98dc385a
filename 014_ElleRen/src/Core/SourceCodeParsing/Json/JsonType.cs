/*
 * Lists seven JSON value kinds; Undefined is zero, so it is the default.
 */
namespace ElleRen.Core.SourceCodeParsing.Json;

public enum JsonType
{
	Undefined,
	String,
	Number,
	Boolean,
	Array,
	Object,
	Nullable
}
