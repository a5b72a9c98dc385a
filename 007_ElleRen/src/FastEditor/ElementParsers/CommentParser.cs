/*
 * Replaces a UML comment's text with the whole edited text through one command, without the base
 * partition parsing.
 */
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.FastEditor.ElementParsers;
internal class CommentParser : ElementParser
{
	public CommentParser(Project project, UmlComment comment) : base(project, comment)
	{
	}

	public override void Parse(string text)
	{
		Commands.Add(new SetCommentTextCommand((UmlComment)Element, text));
	}
}
