/*
 * Supplies the Rust highlighting rules. GetKeywords returns a new dictionary that maps regex
 * pattern strings to formats. Keywords are blue, primitive and String type names dodger blue,
 * comments green, numbers dark blue and double-quoted strings dark red.
 */
using GarreTix.Controls;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting;

public class RustSyntaxHighlight : CodeEditorSyntaxHighlight
{
    public override Dictionary<string, TextFormat> GetKeywords()
    {
        Dictionary<string, TextFormat> keywords = [];
        TextFormat keywordTextFormat = new(0, 0, FontStyle.Regular, Color.Blue);
        TextFormat commentTextFormat = new(0, 0, FontStyle.Regular, Color.Green);
        TextFormat numberTextFormat = new(0, 0, FontStyle.Regular, Color.DarkBlue);
        TextFormat stringTextFormat = new(0, 0, FontStyle.Regular, Color.DarkRed);
        TextFormat typeTextFormat = new(0, 0, FontStyle.Regular, Color.DodgerBlue);

        // Every word is case-sensitive and bounded by \b, so "fn" is not colored inside "fname" or
        // "Fn".
        keywords.Add(@"\b(struct)\b", keywordTextFormat);
        keywords.Add(@"\b(dyn)\b", keywordTextFormat);
        keywords.Add(@"\b(impl)\b", keywordTextFormat);
        keywords.Add(@"\b(fn)\b", keywordTextFormat);
        keywords.Add(@"\b(self)\b", keywordTextFormat);
        keywords.Add(@"\b(pub)\b", keywordTextFormat);
        keywords.Add(@"\b(mod)\b", keywordTextFormat);
        keywords.Add(@"\b(use)\b", keywordTextFormat);
        keywords.Add(@"\b(let)\b", keywordTextFormat);
        keywords.Add(@"\b(enum)\b", keywordTextFormat);
        keywords.Add(@"\b(if)\b", keywordTextFormat);
        keywords.Add(@"\b(else)\b", keywordTextFormat);
        keywords.Add(@"\b(true)\b", keywordTextFormat);
        keywords.Add(@"\b(false)\b", keywordTextFormat);
        keywords.Add(@"\b(for)\b", keywordTextFormat);
        keywords.Add(@"\b(trait)\b", keywordTextFormat);
        keywords.Add(@"\b(mut)\b", keywordTextFormat);

        // Type names get their own format. The \b boundaries keep "u8" from matching inside "u80",
        // because "0" is a word character and leaves no boundary after "8".
        keywords.Add(@"\b(i8)\b", typeTextFormat);
        keywords.Add(@"\b(u8)\b", typeTextFormat);
        keywords.Add(@"\b(i16)\b", typeTextFormat);
        keywords.Add(@"\b(u16)\b", typeTextFormat);
        keywords.Add(@"\b(i32)\b", typeTextFormat);
        keywords.Add(@"\b(u32)\b", typeTextFormat);
        keywords.Add(@"\b(i64)\b", typeTextFormat);
        keywords.Add(@"\b(u64)\b", typeTextFormat);
        keywords.Add(@"\b(i128)\b", typeTextFormat);
        keywords.Add(@"\b(u128)\b", typeTextFormat);
        keywords.Add(@"\b(isize)\b", typeTextFormat);
        keywords.Add(@"\b(usize)\b", typeTextFormat);
        keywords.Add(@"\b(f64)\b", typeTextFormat);
        keywords.Add(@"\b(f32)\b", typeTextFormat);
        keywords.Add(@"\b(bool)\b", typeTextFormat);
        keywords.Add(@"\b(char)\b", typeTextFormat);
        // Because matching is case-sensitive, only the capitalized "String" is colored and
        // "string" stays plain.
        keywords.Add(@"\b(String)\b", typeTextFormat);

        // These four patterns are shared members of the base class and are not written out here.
        // If any of them equals a key already added above, Add throws.
        keywords.Add(DoubleSlashedCommentExpr, commentTextFormat);
        keywords.Add(NumbersInt, numberTextFormat);
        keywords.Add(DelimitedCommentExpr, commentTextFormat);
        keywords.Add(StringExprDquote, stringTextFormat);

        return keywords;
    }
}
