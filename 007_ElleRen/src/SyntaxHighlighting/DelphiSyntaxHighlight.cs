/*
 * Supplies the Delphi highlighting rules through the GetKeywords override, which returns a fresh
 * pattern-to-format dictionary. Reserved and visibility words are blue, //, (* *) and { } comments
 * are green, bare numbers are dark blue and double-quoted strings are dark red.
 */
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting
{
	public class DelphiSyntaxHighlight : CodeEditorSyntaxHighlight
	{
		public override Dictionary<string, TextFormat> GetKeywords()
		{
			// Dictionary.Add rejects a repeated key with ArgumentException, so every pattern below
			// has to be a distinct string.
			Dictionary<string, TextFormat> ret = new();

			TextFormat keywordFormat = new(0, 0, FontStyle.Regular, Color.Blue);
			TextFormat commentFormat = new(0, 0, FontStyle.Regular, Color.Green);
			TextFormat numberFormat = new(0, 0, FontStyle.Regular, Color.DarkBlue);
			TextFormat stringFormat = new(0, 0, FontStyle.Regular, Color.DarkRed);

			// Whole-word matching keeps short words from lighting up inside identifiers. "and"
			// does not match in "Band" or "android", and "to" does not match in "downto", which
			// has its own entry.
			ret.Add("\\b(and)\\b", keywordFormat);
			ret.Add("\\b(array)\\b", keywordFormat);
			ret.Add("\\b(as)\\b", keywordFormat);
			ret.Add("\\b(asm)\\b", keywordFormat);
			ret.Add("\\b(begin)\\b", keywordFormat);
			ret.Add("\\b(case)\\b", keywordFormat);
			ret.Add("\\b(class)\\b", keywordFormat);
			ret.Add("\\b(const)\\b", keywordFormat);
			ret.Add("\\b(constructor)\\b", keywordFormat);
			ret.Add("\\b(destructor)\\b", keywordFormat);
			ret.Add("\\b(dispinterface)\\b", keywordFormat);
			ret.Add("\\b(div)\\b", keywordFormat);
			ret.Add("\\b(do)\\b", keywordFormat);
			ret.Add("\\b(downto)\\b", keywordFormat);
			ret.Add("\\b(else)\\b", keywordFormat);
			ret.Add("\\b(end)\\b", keywordFormat);
			ret.Add("\\b(except)\\b", keywordFormat);
			ret.Add("\\b(exports)\\b", keywordFormat);
			ret.Add("\\b(file)\\b", keywordFormat);
			ret.Add("\\b(finalization)\\b", keywordFormat);
			ret.Add("\\b(finally)\\b", keywordFormat);
			ret.Add("\\b(for)\\b", keywordFormat);
			ret.Add("\\b(function)\\b", keywordFormat);
			ret.Add("\\b(goto)\\b", keywordFormat);
			ret.Add("\\b(if)\\b", keywordFormat);
			ret.Add("\\b(implementation)\\b", keywordFormat);
			ret.Add("\\b(in)\\b", keywordFormat);
			ret.Add("\\b(inherited)\\b", keywordFormat);
			ret.Add("\\b(initialization)\\b", keywordFormat);
			ret.Add("\\b(inline)\\b", keywordFormat);
			ret.Add("\\b(interface)\\b", keywordFormat);
			ret.Add("\\b(is)\\b", keywordFormat);
			ret.Add("\\b(label)\\b", keywordFormat);
			ret.Add("\\b(library)\\b", keywordFormat);
			ret.Add("\\b(mod)\\b", keywordFormat);
			ret.Add("\\b(nil)\\b", keywordFormat);
			ret.Add("\\b(not)\\b", keywordFormat);
			ret.Add("\\b(object)\\b", keywordFormat);
			ret.Add("\\b(of)\\b", keywordFormat);
			ret.Add("\\b(or)\\b", keywordFormat);
			ret.Add("\\b(out)\\b", keywordFormat);
			ret.Add("\\b(packed)\\b", keywordFormat);
			ret.Add("\\b(procedure)\\b", keywordFormat);
			ret.Add("\\b(program)\\b", keywordFormat);
			ret.Add("\\b(property)\\b", keywordFormat);
			ret.Add("\\b(raise)\\b", keywordFormat);
			ret.Add("\\b(record)\\b", keywordFormat);
			ret.Add("\\b(repeat)\\b", keywordFormat);
			ret.Add("\\b(resourcestring)\\b", keywordFormat);
			ret.Add("\\b(set)\\b", keywordFormat);
			ret.Add("\\b(shl)\\b", keywordFormat);
			ret.Add("\\b(shr)\\b", keywordFormat);
			ret.Add("\\b(string)\\b", keywordFormat);
			ret.Add("\\b(then)\\b", keywordFormat);
			ret.Add("\\b(threadvar)\\b", keywordFormat);
			ret.Add("\\b(to)\\b", keywordFormat);
			ret.Add("\\b(try)\\b", keywordFormat);
			ret.Add("\\b(type)\\b", keywordFormat);
			ret.Add("\\b(unit)\\b", keywordFormat);
			ret.Add("\\b(until)\\b", keywordFormat);
			ret.Add("\\b(uses)\\b", keywordFormat);
			ret.Add("\\b(var)\\b", keywordFormat);
			ret.Add("\\b(while)\\b", keywordFormat);
			ret.Add("\\b(with)\\b", keywordFormat);
			ret.Add("\\b(xor)\\b", keywordFormat);
			ret.Add("\\b(private)\\b", keywordFormat);
			ret.Add("\\b(protected)\\b", keywordFormat);
			ret.Add("\\b(public)\\b", keywordFormat);
			ret.Add("\\b(published)\\b", keywordFormat);

			ret.Add(@"(//(.*?)$)", commentFormat);
			ret.Add(@"(^[-+]?[0-9]*\.?[0-9]+$)", numberFormat);
			// The backslashes make the parentheses and stars literal, so this matches "(* text
			// *)". The lazy .*? ends at the first "*)", so "(* a *) x (* b *)" gives two matches
			// instead of one that covers x.
			ret.Add(@"(\(\*(.*?)\*\))", commentFormat);
			// For brace comments the lazy match stops at the first closing brace, so "{ a } b { c
			// }" yields "{ a }" and "{ c }" and leaves b uncolored.
			ret.Add(@"(\{(.*?)\})", commentFormat);
			// A backslash consumes the character after it, so an escaped quote does not end the
			// match. Because both branches exclude \n, a missing closing quote cannot carry the
			// match onto the next line.
			ret.Add("\"((\\\\[^\\n]|[^\"\\n])*)\"", stringFormat);

			return ret;
		}
	}
}
