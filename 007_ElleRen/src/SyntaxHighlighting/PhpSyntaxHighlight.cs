using System.Collections.Generic;
using System.Drawing;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting
{
	public class PhpSyntaxHighlight : CodeEditorSyntaxHighlight
	{
		public override Dictionary<string, TextFormat> GetKeywords()
		{
			// Dictionary.Add throws ArgumentException if a pattern string is already present, so
			// each entry must be unique.
			Dictionary<string, TextFormat> ret = new Dictionary<string, TextFormat>();

			TextFormat keywordFormat = new TextFormat(0, 0, FontStyle.Regular, Color.Blue);
			TextFormat commentFormat = new TextFormat(0, 0, FontStyle.Regular, Color.Green);
			TextFormat numberFormat = new TextFormat(0, 0, FontStyle.Regular, Color.DarkBlue);
			TextFormat stringFormat = new TextFormat(0, 0, FontStyle.Regular, Color.DarkRed);

			// An underscore counts as a word character, so \b treats __halt_compiler as one word.
			// The leading \b still holds when the word follows a space or starts the text.
			ret.Add("\\b(__halt_compiler)\\b", keywordFormat);
			ret.Add("\\b(abstract)\\b", keywordFormat);
			ret.Add("\\b(and)\\b", keywordFormat);
			ret.Add("\\b(array)\\b", keywordFormat);
			ret.Add("\\b(as)\\b", keywordFormat);
			ret.Add("\\b(break)\\b", keywordFormat);
			ret.Add("\\b(callable)\\b", keywordFormat);
			ret.Add("\\b(case)\\b", keywordFormat);
			ret.Add("\\b(catch)\\b", keywordFormat);
			ret.Add("\\b(class)\\b", keywordFormat);
			ret.Add("\\b(clone)\\b", keywordFormat);
			ret.Add("\\b(const)\\b", keywordFormat);
			ret.Add("\\b(continue)\\b", keywordFormat);
			ret.Add("\\b(declare)\\b", keywordFormat);
			ret.Add("\\b(default)\\b", keywordFormat);
			ret.Add("\\b(die)\\b", keywordFormat);
			ret.Add("\\b(do)\\b", keywordFormat);
			ret.Add("\\b(echo)\\b", keywordFormat);
			ret.Add("\\b(else)\\b", keywordFormat);
			// The closing \b on the plain else entry keeps "else" from matching the first four
			// letters of "elseif", so the two entries color different words rather than
			// overlapping.
			ret.Add("\\b(elseif)\\b", keywordFormat);
			ret.Add("\\b(empty)\\b", keywordFormat);
			ret.Add("\\b(enddeclare)\\b", keywordFormat);
			ret.Add("\\b(endfor)\\b", keywordFormat);
			ret.Add("\\b(endforeach)\\b", keywordFormat);
			ret.Add("\\b(endif)\\b", keywordFormat);
			ret.Add("\\b(endswitch)\\b", keywordFormat);
			ret.Add("\\b(endwhile)\\b", keywordFormat);
			ret.Add("\\b(eval)\\b", keywordFormat);
			ret.Add("\\b(exit)\\b", keywordFormat);
			ret.Add("\\b(extends)\\b", keywordFormat);
			ret.Add("\\b(final)\\b", keywordFormat);
			ret.Add("\\b(for)\\b", keywordFormat);
			ret.Add("\\b(foreach)\\b", keywordFormat);
			ret.Add("\\b(function)\\b", keywordFormat);
			ret.Add("\\b(global)\\b", keywordFormat);
			ret.Add("\\b(goto)\\b", keywordFormat);
			ret.Add("\\b(if)\\b", keywordFormat);
			ret.Add("\\b(implements)\\b", keywordFormat);
			ret.Add("\\b(include)\\b", keywordFormat);
			// Likewise "include" does not match inside "include_once", because there is no word
			// boundary between "include" and the underscore.
			ret.Add("\\b(include_once)\\b", keywordFormat);
			ret.Add("\\b(instanceof)\\b", keywordFormat);
			ret.Add("\\b(insteadof)\\b", keywordFormat);
			ret.Add("\\b(interface)\\b", keywordFormat);
			ret.Add("\\b(isset)\\b", keywordFormat);
			ret.Add("\\b(list)\\b", keywordFormat);
			ret.Add("\\b(namespace)\\b", keywordFormat);
			ret.Add("\\b(new)\\b", keywordFormat);
			ret.Add("\\b(or)\\b", keywordFormat);
			ret.Add("\\b(print)\\b", keywordFormat);
			ret.Add("\\b(private)\\b", keywordFormat);
			ret.Add("\\b(protected)\\b", keywordFormat);
			ret.Add("\\b(public)\\b", keywordFormat);
			ret.Add("\\b(require)\\b", keywordFormat);
			ret.Add("\\b(require_once)\\b", keywordFormat);
			ret.Add("\\b(return)\\b", keywordFormat);
			ret.Add("\\b(static)\\b", keywordFormat);
			ret.Add("\\b(switch)\\b", keywordFormat);
			ret.Add("\\b(throw)\\b", keywordFormat);
			ret.Add("\\b(trait)\\b", keywordFormat);
			ret.Add("\\b(try)\\b", keywordFormat);
			ret.Add("\\b(unset)\\b", keywordFormat);
			ret.Add("\\b(use)\\b", keywordFormat);
			ret.Add("\\b(var)\\b", keywordFormat);
			ret.Add("\\b(while)\\b", keywordFormat);
			ret.Add("\\b(xor)\\b", keywordFormat);

			ret.Add(@"(//(.*?)$)", commentFormat);
			// Both anchors apply, so a number is colored only if it is the entire text examined;
			// "42;" fails on the semicolon.
			ret.Add(@"(^[-+]?[0-9]*\.?[0-9]+$)", numberFormat);
			ret.Add(@"(/\*(.*?)\*/)", commentFormat);
			// A backslash pairs with the character after it, so an escaped quote stays inside the
			// string.
			ret.Add("\"((\\\\[^\\n]|[^\"\\n])*)\"", stringFormat);

			return ret;
		}
	}
}
