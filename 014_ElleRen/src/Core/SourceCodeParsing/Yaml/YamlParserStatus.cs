/*
 * Names the states of a YAML parser, with Null as the zero default; several states come in context
 * variants, such as in object or in list, and strings come in unquoted, quoted and apostrophed
 * forms.
 */
namespace ElleRen.Core.SourceCodeParsing.Yaml;

public enum YamlParserStatus
{
	Null,
	StartNewLineIndentation,
	NextIndentation,
	StartNewLine,
	StartWithinLine,
	Next,
	Identifier,
	StartListItem,
	ListCompleted,
	StartObjectProperty,
	ObjectCompleted,
	Comment,
	/// <summary>
	/// First, second and third hyphen states step through a run of hyphens.
	/// </summary>
	FirstHyphenFound,
	SecondHyphenFound,
	ThirdHyphenFound,
	ListItem,
	ListItemIndentation,
	BeforePropertyKey,
	PropertyKey,
	StringOrPropertyKey,
	String,
	StringOrPropertyKeyInObject,
	StringOrPropertyKeyInList,
	PropertyValue,
	PropertyValueInObject,
	Object,
	UnquotedString,
	QuotedString,
	QuotedStringIndentation,
	ApostrophedString,
	ReferenceUsage,
	UnquotedStringInObject,
	UnquotedStringInList,
	StartTextFlowOnNewLine,
	StartTextLinesOnNewLine,
	TextFlowIndentation,
	TextLinesIndentation,
	TextFlow,
	TextLines,
	AfterListOrObject,
	BlockEnd,
	LiteralOrBlock,
	FlowLiteralOrBlock
}
