/*
 * Supplies the Java highlighting rules. The GetKeywords override returns a fresh dictionary from
 * regular-expression pattern to TextFormat. Reserved words and the literals true, false and null
 * are blue, comments green, bare numbers dark blue and double-quoted strings dark red.
 */
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting
{
	public class JavaSyntaxHighlight : CodeEditorSyntaxHighlight
	{
		public override Dictionary<string, TextFormat> GetKeywords()
		{
			// A pattern string may appear only once, because Dictionary.Add throws
			// ArgumentException on a duplicate key.
			Dictionary<string, TextFormat> ret = new Dictionary<string, TextFormat>();

			TextFormat keywordFormat = new TextFormat(0, 0, FontStyle.Regular, Color.Blue);
			TextFormat commentFormat = new TextFormat(0, 0, FontStyle.Regular, Color.Green);
			TextFormat numberFormat = new TextFormat(0, 0, FontStyle.Regular, Color.DarkBlue);
			TextFormat stringFormat = new TextFormat(0, 0, FontStyle.Regular, Color.DarkRed);

			// Word boundaries keep matches whole. "int" is matched in "int x" but not in
			// "interface" or "print", and "do" does not match inside "double".
			ret.Add("\\b(abstract)\\b", keywordFormat);
			ret.Add("\\b(continue)\\b", keywordFormat);
			ret.Add("\\b(for)\\b", keywordFormat);
			ret.Add("\\b(new)\\b", keywordFormat);
			ret.Add("\\b(switch)\\b", keywordFormat);
			ret.Add("\\b(assert)\\b", keywordFormat);
			ret.Add("\\b(default)\\b", keywordFormat);
			ret.Add("\\b(goto)\\b", keywordFormat);
			ret.Add("\\b(package)\\b", keywordFormat);
			ret.Add("\\b(synchronized)\\b", keywordFormat);
			ret.Add("\\b(boolean)\\b", keywordFormat);
			ret.Add("\\b(do)\\b", keywordFormat);
			ret.Add("\\b(if)\\b", keywordFormat);
			ret.Add("\\b(private)\\b", keywordFormat);
			ret.Add("\\b(this)\\b", keywordFormat);
			ret.Add("\\b(break)\\b", keywordFormat);
			ret.Add("\\b(double)\\b", keywordFormat);
			ret.Add("\\b(implements)\\b", keywordFormat);
			ret.Add("\\b(protected)\\b", keywordFormat);
			ret.Add("\\b(throw)\\b", keywordFormat);
			ret.Add("\\b(byte)\\b", keywordFormat);
			ret.Add("\\b(else)\\b", keywordFormat);
			ret.Add("\\b(import)\\b", keywordFormat);
			ret.Add("\\b(public)\\b", keywordFormat);
			ret.Add("\\b(throws)\\b", keywordFormat);
			ret.Add("\\b(case)\\b", keywordFormat);
			ret.Add("\\b(enum)\\b", keywordFormat);
			ret.Add("\\b(instanceof)\\b", keywordFormat);
			ret.Add("\\b(return)\\b", keywordFormat);
			ret.Add("\\b(transient)\\b", keywordFormat);
			ret.Add("\\b(catch)\\b", keywordFormat);
			ret.Add("\\b(extends)\\b", keywordFormat);
			ret.Add("\\b(int)\\b", keywordFormat);
			ret.Add("\\b(short)\\b", keywordFormat);
			ret.Add("\\b(try)\\b", keywordFormat);
			ret.Add("\\b(char)\\b", keywordFormat);
			ret.Add("\\b(final)\\b", keywordFormat);
			ret.Add("\\b(interface)\\b", keywordFormat);
			ret.Add("\\b(static)\\b", keywordFormat);
			ret.Add("\\b(void)\\b", keywordFormat);
			ret.Add("\\b(class)\\b", keywordFormat);
			ret.Add("\\b(finally)\\b", keywordFormat);
			ret.Add("\\b(long)\\b", keywordFormat);
			ret.Add("\\b(strictfp)\\b", keywordFormat);
			ret.Add("\\b(volatile)\\b", keywordFormat);
			ret.Add("\\b(const)\\b", keywordFormat);
			ret.Add("\\b(float)\\b", keywordFormat);
			ret.Add("\\b(native)\\b", keywordFormat);
			ret.Add("\\b(super)\\b", keywordFormat);
			ret.Add("\\b(while)\\b", keywordFormat);
			ret.Add("\\b(true)\\b", keywordFormat);
			ret.Add("\\b(false)\\b", keywordFormat);
			ret.Add("\\b(null)\\b", keywordFormat);

			// This runs from // to the first point where $ holds. Since . stops at a newline
			// without Singleline, it covers one line at most.
			ret.Add(@"(//(.*?)$)", commentFormat);
			// Only a number that fills the whole text examined matches. "+7" and "0.25" do; "1e3"
			// does not, because after the leading 1 the pattern needs a digit or dot, not "e".
			ret.Add(@"(^[-+]?[0-9]*\.?[0-9]+$)", numberFormat);
			ret.Add(@"(/\*(.*?)\*/)", commentFormat);
			// Escapes are consumed in pairs, so the literal "a\\" ends at its last quote because
			// its two backslashes form one escape pair.
			ret.Add("\"((\\\\[^\\n]|[^\"\\n])*)\"", stringFormat);

			return ret;
		}
	}
}
