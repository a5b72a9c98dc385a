/*
 * Supplies the Ruby highlighting rules. GetKeywords builds a new dictionary on every call, keyed
 * by regular-expression pattern strings and valued by a TextFormat. Reserved words get blue,
 * comments green, numbers dark blue and double-quoted strings dark red. The pattern string is the
 * dictionary key, so every pattern must be unique.
 */
using GarreTix.Controls;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting;

public class RubySyntaxHighlight : CodeEditorSyntaxHighlight
{
    public override Dictionary<string, TextFormat> GetKeywords()
    {
        // The four formats differ only in color. Dictionary.Add throws ArgumentException on a
        // repeated key, so adding a pattern identical to one already present fails the whole call.
        Dictionary<string, TextFormat> keywords = [];
        TextFormat keywordTextFormat = new(0, 0, FontStyle.Regular, Color.Blue);
        TextFormat commentTextFormat = new(0, 0, FontStyle.Regular, Color.Green);
        TextFormat numberTextFormat = new(0, 0, FontStyle.Regular, Color.DarkBlue);
        TextFormat stringTextFormat = new(0, 0, FontStyle.Regular, Color.DarkRed);

        // Each word sits between \b boundaries, so it is colored only as a whole word: "end"
        // matches in "x.end" but not in "ending". Matching is case-sensitive, so "Begin" stays
        // plain while "BEGIN" and "begin" each have their own pattern.
        keywords.Add(@"\b(__ENCODING__)\b", keywordTextFormat);
        keywords.Add(@"\b(__LINE__)\b", keywordTextFormat);
        keywords.Add(@"\b(__FILE__)\b", keywordTextFormat);
        keywords.Add(@"\b(BEGIN)\b", keywordTextFormat);
        keywords.Add(@"\b(END)\b", keywordTextFormat);
        keywords.Add(@"\b(alias)\b", keywordTextFormat);
        keywords.Add(@"\b(and)\b", keywordTextFormat);
        keywords.Add(@"\b(begin)\b", keywordTextFormat);
        keywords.Add(@"\b(break)\b", keywordTextFormat);
        keywords.Add(@"\b(case)\b", keywordTextFormat);
        keywords.Add(@"\b(class)\b", keywordTextFormat);
        keywords.Add(@"\b(def)\b", keywordTextFormat);
        keywords.Add(@"\b(defined?)\b", keywordTextFormat);
        keywords.Add(@"\b(do)\b", keywordTextFormat);
        keywords.Add(@"\b(else)\b", keywordTextFormat);
        keywords.Add(@"\b(elsif)\b", keywordTextFormat);
        keywords.Add(@"\b(end)\b", keywordTextFormat);
        keywords.Add(@"\b(ensure)\b", keywordTextFormat);
        keywords.Add(@"\b(false)\b", keywordTextFormat);
        keywords.Add(@"\b(for)\b", keywordTextFormat);
        keywords.Add(@"\b(if)\b", keywordTextFormat);
        keywords.Add(@"\b(in)\b", keywordTextFormat);
        keywords.Add(@"\b(module)\b", keywordTextFormat);
        keywords.Add(@"\b(next)\b", keywordTextFormat);
        keywords.Add(@"\b(nil)\b", keywordTextFormat);
        keywords.Add(@"\b(not)\b", keywordTextFormat);
        keywords.Add(@"\b(or)\b", keywordTextFormat);
        keywords.Add(@"\b(redo)\b", keywordTextFormat);
        keywords.Add(@"\b(rescue)\b", keywordTextFormat);
        keywords.Add(@"\b(retry)\b", keywordTextFormat);
        keywords.Add(@"\b(return)\b", keywordTextFormat);
        keywords.Add(@"\b(self)\b", keywordTextFormat);
        keywords.Add(@"\b(super)\b", keywordTextFormat);
        keywords.Add(@"\b(then)\b", keywordTextFormat);
        keywords.Add(@"\b(true)\b", keywordTextFormat);
        keywords.Add(@"\b(undef)\b", keywordTextFormat);
        keywords.Add(@"\b(unless)\b", keywordTextFormat);
        keywords.Add(@"\b(until)\b", keywordTextFormat);
        keywords.Add(@"\b(when)\b", keywordTextFormat);
        keywords.Add(@"\b(while)\b", keywordTextFormat);
        keywords.Add(@"\b(yield)\b", keywordTextFormat);

        // A # opens a comment, and the lazy .*? runs from there up to the $ anchor.
        keywords.Add(@"(#(.*?)$)", commentTextFormat);
        keywords.Add(NumbersInt, numberTextFormat);
        // The lazy .*? stops at the first =end after an =begin, so two such blocks produce two
        // matches instead of one long one.
        keywords.Add(@"(=begin(.*?)=end)", commentTextFormat);
        // A backslash and the character after it are consumed as a pair, so "a\"b" is matched
        // whole rather than ending at the escaped quote. Neither alternative accepts \n, so a
        // string must open and close on one line.
        keywords.Add(@"""((\\[^\n]|[^""\n])*)""", stringTextFormat);

        return keywords;
    }
}
