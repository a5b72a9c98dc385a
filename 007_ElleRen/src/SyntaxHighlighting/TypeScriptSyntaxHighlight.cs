/*
 * Supplies the TypeScript highlighting rules. GetKeywords returns a new dictionary from regex
 * pattern strings to formats. All reserved and contextual words are blue, line and block comments
 * green, numbers dark blue, and double-quoted, single-quoted and backtick strings dark red. Since
 * patterns are dictionary keys, adding a word already present makes Add throw.
 */
using GarreTix.Controls;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting;

public class TypeScriptSyntaxHighlight : CodeEditorSyntaxHighlight
{
    public override Dictionary<string, TextFormat> GetKeywords()
    {
        Dictionary<string, TextFormat> keywords = [];
        TextFormat keywordTextFormat = new(0, 0, FontStyle.Regular, Color.Blue);
        TextFormat commentTextFormat = new(0, 0, FontStyle.Regular, Color.Green);
        TextFormat numberTextFormat = new(0, 0, FontStyle.Regular, Color.DarkBlue);
        TextFormat stringTextFormat = new(0, 0, FontStyle.Regular, Color.DarkRed);

        // Words are case-sensitive and bounded by \b, so "class" matches but "Class" and
        // "subclass" do not.
        keywords.Add(@"\b(abstract)\b", keywordTextFormat);
        keywords.Add(@"\b(break)\b", keywordTextFormat);
        keywords.Add(@"\b(case)\b", keywordTextFormat);
        keywords.Add(@"\b(catch)\b", keywordTextFormat);
        keywords.Add(@"\b(class)\b", keywordTextFormat);
        keywords.Add(@"\b(const)\b", keywordTextFormat);
        keywords.Add(@"\b(continue)\b", keywordTextFormat);
        keywords.Add(@"\b(debugger)\b", keywordTextFormat);
        keywords.Add(@"\b(default)\b", keywordTextFormat);
        keywords.Add(@"\b(delete)\b", keywordTextFormat);
        keywords.Add(@"\b(do)\b", keywordTextFormat);
        keywords.Add(@"\b(else)\b", keywordTextFormat);
        keywords.Add(@"\b(enum)\b", keywordTextFormat);
        keywords.Add(@"\b(export)\b", keywordTextFormat);
        keywords.Add(@"\b(extends)\b", keywordTextFormat);
        keywords.Add(@"\b(false)\b", keywordTextFormat);
        keywords.Add(@"\b(finally)\b", keywordTextFormat);
        keywords.Add(@"\b(for)\b", keywordTextFormat);
        keywords.Add(@"\b(function)\b", keywordTextFormat);
        keywords.Add(@"\b(if)\b", keywordTextFormat);
        keywords.Add(@"\b(import)\b", keywordTextFormat);
        keywords.Add(@"\b(in)\b", keywordTextFormat);
        keywords.Add(@"\b(instanceof)\b", keywordTextFormat);
        keywords.Add(@"\b(new)\b", keywordTextFormat);
        keywords.Add(@"\b(null)\b", keywordTextFormat);
        keywords.Add(@"\b(return)\b", keywordTextFormat);
        keywords.Add(@"\b(super)\b", keywordTextFormat);
        keywords.Add(@"\b(switch)\b", keywordTextFormat);
        keywords.Add(@"\b(this)\b", keywordTextFormat);
        keywords.Add(@"\b(throw)\b", keywordTextFormat);
        keywords.Add(@"\b(true)\b", keywordTextFormat);
        keywords.Add(@"\b(try)\b", keywordTextFormat);
        keywords.Add(@"\b(typeof)\b", keywordTextFormat);
        keywords.Add(@"\b(var)\b", keywordTextFormat);
        keywords.Add(@"\b(void)\b", keywordTextFormat);
        keywords.Add(@"\b(while)\b", keywordTextFormat);
        keywords.Add(@"\b(with)\b", keywordTextFormat);
        // The word list also holds contextual words such as "get", "set", "type", "of" and "from".
        // These are colored wherever they appear as whole words, including as identifiers:
        // "obj.get" colors "get" because "." leaves a boundary.
        keywords.Add(@"\b(as)\b", keywordTextFormat);
        keywords.Add(@"\b(implements)\b", keywordTextFormat);
        keywords.Add(@"\b(interface)\b", keywordTextFormat);
        keywords.Add(@"\b(let)\b", keywordTextFormat);
        keywords.Add(@"\b(package)\b", keywordTextFormat);
        keywords.Add(@"\b(private)\b", keywordTextFormat);
        keywords.Add(@"\b(protected)\b", keywordTextFormat);
        keywords.Add(@"\b(public)\b", keywordTextFormat);
        keywords.Add(@"\b(static)\b", keywordTextFormat);
        keywords.Add(@"\b(yield)\b", keywordTextFormat);
        // Built-in type names such as "any", "number" and "string" share the keyword format and
        // have no separate type color.
        keywords.Add(@"\b(any)\b", keywordTextFormat);
        keywords.Add(@"\b(boolean)\b", keywordTextFormat);
        keywords.Add(@"\b(constructor)\b", keywordTextFormat);
        keywords.Add(@"\b(declare)\b", keywordTextFormat);
        keywords.Add(@"\b(get)\b", keywordTextFormat);
        keywords.Add(@"\b(module)\b", keywordTextFormat);
        keywords.Add(@"\b(require)\b", keywordTextFormat);
        keywords.Add(@"\b(number)\b", keywordTextFormat);
        keywords.Add(@"\b(set)\b", keywordTextFormat);
        keywords.Add(@"\b(string)\b", keywordTextFormat);
        keywords.Add(@"\b(symbol)\b", keywordTextFormat);
        keywords.Add(@"\b(type)\b", keywordTextFormat);
        keywords.Add(@"\b(from)\b", keywordTextFormat);
        keywords.Add(@"\b(of)\b", keywordTextFormat);
        keywords.Add(@"\b(async)\b", keywordTextFormat);
        keywords.Add(@"\b(readonly)\b", keywordTextFormat);
        keywords.Add(@"\b(undefined)\b", keywordTextFormat);
        keywords.Add(@"\b(await)\b", keywordTextFormat);

        // Comment, number and quoted-string patterns are shared base-class members, and only their
        // formats are chosen here.
        keywords.Add(DoubleSlashedCommentExpr, commentTextFormat);
        keywords.Add(NumbersInt, numberTextFormat);
        keywords.Add(DelimitedCommentExpr, commentTextFormat);
        // Double- and single-quoted strings use the same dark-red format, so both quote styles
        // look alike.
        keywords.Add(StringExprDquote, stringTextFormat);
        keywords.Add(StringExprSquote, stringTextFormat);
        // A template literal between backticks is matched like the other strings. A backslash pair
        // is consumed together, so `a\`b` is one match. Because \n is excluded, a template is
        // matched only when it opens and closes on the same line.
        keywords.Add(@"`((\\[^\n]|[^`\n])*)`", stringTextFormat);

        // Each call returns a fresh dictionary and fresh formats.
        return keywords;
    }
}
