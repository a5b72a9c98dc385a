/*
 * Sends the whole text, unsplit, to a single command that replaces the comment's text.
 */
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.FastEditor.ElementParsers
{
	class CommentParser : ElementParser
	{
		public CommentParser(Project project, UmlComment comment)
			: base(project, comment)
		{
		}

		/// <summary>
		/// Skips the base parsing on purpose, so separators and partitions have no meaning here.
		/// </summary>
		public override void Parse(string text)
		{
			Commands.Add(new SetCommentTextCommand((UmlComment)Element, text));
		}
	}
}
