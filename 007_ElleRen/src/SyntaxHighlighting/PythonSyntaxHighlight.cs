/*
 * Supplies the Python highlighting rules. GetKeywords returns a new dictionary from
 * regular-expression pattern to TextFormat. Reserved words and self are blue, # comments and '''
 * blocks green, bare numbers dark blue and double-quoted strings dark red.
 */
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting
{
	public class PythonSyntaxHighlight : CodeEditorSyntaxHighlight
	{
		public override Dictionary<string, TextFormat> GetKeywords()
		{
			// Dictionary.Add throws ArgumentException for a pattern that is already present.
			Dictionary<string, TextFormat> ret = new Dictionary<string, TextFormat>();

			TextFormat keywordFormat = new TextFormat(0, 0, FontStyle.Regular, Color.Blue);
			TextFormat commentFormat = new TextFormat(0, 0, FontStyle.Regular, Color.Green);
			TextFormat numberFormat = new TextFormat(0, 0, FontStyle.Regular, Color.DarkBlue);
			TextFormat stringFormat = new TextFormat(0, 0, FontStyle.Regular, Color.DarkRed);

            // With the @ verbatim form, \b reaches the regex as written, with no doubled
            // backslash; each entry still matches only the whole word.
            ret.Add(@"\b(False)\b", keywordFormat);
            ret.Add(@"\b(class)\b", keywordFormat);
            ret.Add(@"\b(finally)\b", keywordFormat);
            ret.Add(@"\b(is)\b", keywordFormat);
            ret.Add(@"\b(return)\b", keywordFormat);
            ret.Add(@"\b(None)\b", keywordFormat);
            ret.Add(@"\b(continue)\b", keywordFormat);
            ret.Add(@"\b(for)\b", keywordFormat);
            ret.Add(@"\b(lambda)\b", keywordFormat);
            ret.Add(@"\b(try)\b", keywordFormat);
            ret.Add(@"\b(True)\b", keywordFormat);
            ret.Add(@"\b(def)\b", keywordFormat);
            ret.Add(@"\b(from)\b", keywordFormat);
            ret.Add(@"\b(nonlocal)\b", keywordFormat);
            ret.Add(@"\b(while)\b", keywordFormat);
            ret.Add(@"\b(and)\b", keywordFormat);
            ret.Add(@"\b(del)\b", keywordFormat);
            ret.Add(@"\b(global)\b", keywordFormat);
            ret.Add(@"\b(not)\b", keywordFormat);
            ret.Add(@"\b(with)\b", keywordFormat);
            ret.Add(@"\b(as)\b", keywordFormat);
            ret.Add(@"\b(elif)\b", keywordFormat);
            ret.Add(@"\b(if)\b", keywordFormat);
            ret.Add(@"\b(or)\b", keywordFormat);
            ret.Add(@"\b(yield)\b", keywordFormat);
            ret.Add(@"\b(assert)\b", keywordFormat);
            ret.Add(@"\b(else)\b", keywordFormat);
            ret.Add(@"\b(import)\b", keywordFormat);
            ret.Add(@"\b(pass)\b", keywordFormat);
            ret.Add(@"\b(break)\b", keywordFormat);
            ret.Add(@"\b(except)\b", keywordFormat);
            ret.Add(@"\b(in)\b", keywordFormat);
            ret.Add(@"\b(raise)\b", keywordFormat);
			ret.Add(@"\b(self)\b", keywordFormat);

            // This runs from # to the first place where $ holds; the dot does not cross a newline
            // unless Singleline is set.
            ret.Add(@"(#(.*?)$)", commentFormat);
			ret.Add(@"(^[-+]?[0-9]*\.?[0-9]+$)", numberFormat);
			// Lazy matching closes at the first ''' after the opening one. Without Singleline the
			// dot cannot cross a newline, so only a block that opens and closes on one line
			// matches.
			ret.Add(@"('''(.*?)''')", commentFormat);
			ret.Add("\"((\\\\[^\\n]|[^\"\\n])*)\"", stringFormat);

			return ret;
		}
	}
}
