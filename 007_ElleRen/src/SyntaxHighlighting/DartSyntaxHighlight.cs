using System.Collections.Generic;
using System.Drawing;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting
{
	public class DartSyntaxHighlight : CodeEditorSyntaxHighlight
	{
		public override Dictionary<string, TextFormat> GetKeywords()
		{
			// Each key must be unique, because Dictionary.Add throws ArgumentException when the
			// same pattern string is added twice, so check the list before adding a word.
			Dictionary<string, TextFormat> ret = new();

			TextFormat keywordFormat = new(0, 0, FontStyle.Regular, Color.Blue);
			TextFormat commentFormat = new(0, 0, FontStyle.Regular, Color.Green);
			TextFormat numberFormat = new(0, 0, FontStyle.Regular, Color.DarkBlue);
			TextFormat stringFormat = new(0, 0, FontStyle.Regular, Color.DarkRed);

			// The \b on both sides limits a match to a whole word, so "for" is found in "for ("
			// but not inside "format" or "before".
			ret.Add("\\b(abstract)\\b", keywordFormat);
			ret.Add("\\b(continue)\\b", keywordFormat);
			ret.Add("\\b(false)\\b", keywordFormat);
			ret.Add("\\b(new)\\b", keywordFormat);
			ret.Add("\\b(this)\\b", keywordFormat);
			ret.Add("\\b(as)\\b", keywordFormat);
			ret.Add("\\b(default)\\b", keywordFormat);
			ret.Add("\\b(final)\\b", keywordFormat);
			ret.Add("\\b(null)\\b", keywordFormat);
			ret.Add("\\b(throw)\\b", keywordFormat);
			ret.Add("\\b(assert)\\b", keywordFormat);
			ret.Add("\\b(deferred)\\b", keywordFormat);
			ret.Add("\\b(finally)\\b", keywordFormat);
			ret.Add("\\b(operator)\\b", keywordFormat);
			ret.Add("\\b(true)\\b", keywordFormat);
			ret.Add("\\b(async)\\b", keywordFormat);
			ret.Add("\\b(do)\\b", keywordFormat);
			ret.Add("\\b(for)\\b", keywordFormat);
			ret.Add("\\b(part)\\b", keywordFormat);
			ret.Add("\\b(try)\\b", keywordFormat);
			ret.Add("\\b(dynamic)\\b", keywordFormat);
			ret.Add("\\b(get)\\b", keywordFormat);
			ret.Add("\\b(rethrow)\\b", keywordFormat);
			ret.Add("\\b(typedef)\\b", keywordFormat);
			ret.Add("\\b(await)\\b", keywordFormat);
			ret.Add("\\b(else)\\b", keywordFormat);
			ret.Add("\\b(if)\\b", keywordFormat);
			ret.Add("\\b(return)\\b", keywordFormat);
			ret.Add("\\b(var)\\b", keywordFormat);
			ret.Add("\\b(break)\\b", keywordFormat);
			ret.Add("\\b(enum)\\b", keywordFormat);
			ret.Add("\\b(implements)\\b", keywordFormat);
			ret.Add("\\b(set)\\b", keywordFormat);
			ret.Add("\\b(void)\\b", keywordFormat);
			ret.Add("\\b(case)\\b", keywordFormat);
			ret.Add("\\b(export)\\b", keywordFormat);
			ret.Add("\\b(import)\\b", keywordFormat);
			ret.Add("\\b(static)\\b", keywordFormat);
			ret.Add("\\b(while)\\b", keywordFormat);
			ret.Add("\\b(catch)\\b", keywordFormat);
			ret.Add("\\b(external)\\b", keywordFormat);
			ret.Add("\\b(in)\\b", keywordFormat);
			ret.Add("\\b(super)\\b", keywordFormat);
			ret.Add("\\b(with)\\b", keywordFormat);
			ret.Add("\\b(class)\\b", keywordFormat);
			ret.Add("\\b(extends)\\b", keywordFormat);
			ret.Add("\\b(is)\\b", keywordFormat);
			ret.Add("\\b(switch)\\b", keywordFormat);
			ret.Add("\\b(const)\\b", keywordFormat);
			ret.Add("\\b(factory)\\b", keywordFormat);
			ret.Add("\\b(library)\\b", keywordFormat);
			ret.Add("\\b(sync)\\b", keywordFormat);
			ret.Add("\\b(yield)\\b", keywordFormat);
			ret.Add("\\b(mixin)\\b", keywordFormat);
			ret.Add("\\b(on)\\b", keywordFormat);
			ret.Add("\\b(bool)\\b", keywordFormat);

			// The lazy .*? runs from // to the first place where $ holds, and without Singleline
			// the dot never crosses a newline.
			ret.Add(@"(//(.*?)$)", commentFormat);
			// The ^ and $ anchors mean this matches only when the whole text examined is a number.
			// "-3.14" and ".5" match; "3." fails because a digit must come last; "x = 42" fails
			// because of the text before the digits.
			ret.Add(@"(^[-+]?[0-9]*\.?[0-9]+$)", numberFormat);
			ret.Add(@"(/\*(.*?)\*/)", commentFormat);
			ret.Add("\"((\\\\[^\\n]|[^\"\\n])*)\"", stringFormat);

			return ret;
		}
	}
}
