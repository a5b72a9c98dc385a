using System.Collections.Generic;
using System.Drawing;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting
{
	public class JavaScriptSyntaxHighlight : CodeEditorSyntaxHighlight
	{
		public override Dictionary<string, TextFormat> GetKeywords()
		{
			// Keys are the pattern strings. Dictionary.Add throws ArgumentException on a repeated
			// one, so a new entry must not duplicate any pattern below.
			Dictionary<string, TextFormat> ret = new Dictionary<string, TextFormat>();

			TextFormat keywordFormat = new TextFormat(0, 0, FontStyle.Regular, Color.Blue);
			TextFormat commentFormat = new TextFormat(0, 0, FontStyle.Regular, Color.Green);
			TextFormat numberFormat = new TextFormat(0, 0, FontStyle.Regular, Color.DarkBlue);
			TextFormat stringFormat = new TextFormat(0, 0, FontStyle.Regular, Color.DarkRed);
			TextFormat annotationFormat = new TextFormat(0, 0, FontStyle.Regular, Color.BlueViolet);

			// Each \b...\b pattern matches only a whole word, so "in" is found in "x in y" but not
			// in "int" or "index".
			ret.Add("\\b(abstract)\\b", keywordFormat);
			ret.Add("\\b(arguments)\\b", keywordFormat);
			ret.Add("\\b(await)\\b", keywordFormat);
			ret.Add("\\b(boolean)\\b", keywordFormat);
			ret.Add("\\b(break)\\b", keywordFormat);
			ret.Add("\\b(byte)\\b", keywordFormat);
			ret.Add("\\b(case)\\b", keywordFormat);
			ret.Add("\\b(catch)\\b", keywordFormat);
			ret.Add("\\b(char)\\b", keywordFormat);
			ret.Add("\\b(class)\\b", keywordFormat);
			ret.Add("\\b(const)\\b", keywordFormat);
			ret.Add("\\b(continue)\\b", keywordFormat);
			ret.Add("\\b(debugger)\\b", keywordFormat);
			ret.Add("\\b(default)\\b", keywordFormat);
			ret.Add("\\b(delete)\\b", keywordFormat);
			ret.Add("\\b(do)\\b", keywordFormat);
			ret.Add("\\b(double)\\b", keywordFormat);
			ret.Add("\\b(else)\\b", keywordFormat);
			ret.Add("\\b(enum)\\b", keywordFormat);
			ret.Add("\\b(eval)\\b", keywordFormat);
			ret.Add("\\b(export)\\b", keywordFormat);
			ret.Add("\\b(extends)\\b", keywordFormat);
			ret.Add("\\b(false)\\b", keywordFormat);
			ret.Add("\\b(final)\\b", keywordFormat);
			ret.Add("\\b(finally)\\b", keywordFormat);
			ret.Add("\\b(float)\\b", keywordFormat);
			ret.Add("\\b(for)\\b", keywordFormat);
			ret.Add("\\b(function)\\b", keywordFormat);
			ret.Add("\\b(goto)\\b", keywordFormat);
			ret.Add("\\b(if)\\b", keywordFormat);
			ret.Add("\\b(implements)\\b", keywordFormat);
			ret.Add("\\b(import)\\b", keywordFormat);
			ret.Add("\\b(in)\\b", keywordFormat);
			ret.Add("\\b(instanceof)\\b", keywordFormat);
			ret.Add("\\b(int)\\b", keywordFormat);
			ret.Add("\\b(interface)\\b", keywordFormat);
			ret.Add("\\b(let)\\b", keywordFormat);
			ret.Add("\\b(long)\\b", keywordFormat);
			ret.Add("\\b(native)\\b", keywordFormat);
			ret.Add("\\b(new)\\b", keywordFormat);
			ret.Add("\\b(null)\\b", keywordFormat);
			ret.Add("\\b(package)\\b", keywordFormat);
			ret.Add("\\b(private)\\b", keywordFormat);
			ret.Add("\\b(protected)\\b", keywordFormat);
			ret.Add("\\b(public)\\b", keywordFormat);
			ret.Add("\\b(return)\\b", keywordFormat);
			ret.Add("\\b(short)\\b", keywordFormat);
			ret.Add("\\b(static)\\b", keywordFormat);
			ret.Add("\\b(super)\\b", keywordFormat);
			ret.Add("\\b(switch)\\b", keywordFormat);
			ret.Add("\\b(synchronized)\\b", keywordFormat);
			ret.Add("\\b(this)\\b", keywordFormat);
			ret.Add("\\b(throw)\\b", keywordFormat);
			ret.Add("\\b(throws)\\b", keywordFormat);
			ret.Add("\\b(transient)\\b", keywordFormat);
			ret.Add("\\b(true)\\b", keywordFormat);
			ret.Add("\\b(try)\\b", keywordFormat);
			ret.Add("\\b(typeof)\\b", keywordFormat);
			ret.Add("\\b(var)\\b", keywordFormat);
			ret.Add("\\b(void)\\b", keywordFormat);
			ret.Add("\\b(volatile)\\b", keywordFormat);
			ret.Add("\\b(while)\\b", keywordFormat);
			ret.Add("\\b(with)\\b", keywordFormat);
			ret.Add("\\b(yield)\\b", keywordFormat);

			//Keywords that start a block
			ret.Add("\\b(constructor)\\b", keywordFormat);
			ret.Add("\\b(get)\\b", keywordFormat);
			ret.Add("\\b(set)\\b", keywordFormat);

			//Annotations
			ret.Add("@\\b(param)\\b", annotationFormat);
			ret.Add("@\\b(type)\\b", annotationFormat);
			ret.Add("@\\b(private)\\b", annotationFormat);
			ret.Add("@\\b(public)\\b", annotationFormat);
			ret.Add("@\\b(returns)\\b", annotationFormat);
			ret.Add("@\\b(readonly)\\b", annotationFormat);

			ret.Add(@"(//(.*?)$)", commentFormat);
			ret.Add(@"(^[-+]?[0-9]*\.?[0-9]+$)", numberFormat);
			ret.Add(@"(/\*(.*?)\*/)", commentFormat);
			// A backslash takes the next character with it, so "say \"hi\"" is one match rather
			// than ending at the escaped quote.
			ret.Add("\"((\\\\[^\\n]|[^\"\\n])*)\"", stringFormat);
			ret.Add("'((\\\\[^\\n]|[^'\\n])*)'", stringFormat);
			// Backtick literals follow the same rule. No branch accepts a newline, so a template
			// literal that spans lines is not matched.
			ret.Add("`((\\\\[^\\n]|[^`\\n])*)`", stringFormat);

			return ret;
		}
	}
}
