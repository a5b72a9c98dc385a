/*
 * Supplies the highlighting rules shared by VB.NET, Visual Basic and VB6. GetKeywords builds a new
 * dictionary from regex pattern strings to formats. Every word pattern is case-insensitive through
 * (?i), so "Dim", "DIM" and "dim" all match. Keywords and type names are blue, apostrophe comments
 * green, numbers dark blue and double-quoted strings dark red.
 */
using GarreTix.Controls;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting;

public class VbNetSyntaxHighlight : CodeEditorSyntaxHighlight
{
    public override Dictionary<string, TextFormat> GetKeywords()
    {
        // The pattern strings are dictionary keys. Listing a word twice in exactly the same form
        // makes Add throw, while differing only in letter case inside the pattern would register
        // two keys matching the same text.
        Dictionary<string, TextFormat> keywords = [];
        TextFormat keywordTextFormat = new(0, 0, FontStyle.Regular, Color.Blue);
        TextFormat commentTextFormat = new(0, 0, FontStyle.Regular, Color.Green);
        TextFormat numberTextFormat = new(0, 0, FontStyle.Regular, Color.DarkBlue);
        TextFormat stringTextFormat = new(0, 0, FontStyle.Regular, Color.DarkRed);

        // The \b boundaries keep "private" from matching inside a longer identifier such as
        // "privateData".
        keywords.Add(@"\b((?i)private)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)protected)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)friend)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)public)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)dim)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)nothing)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)if)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)else)\b", keywordTextFormat);
        // Compound statements are colored word by word. In "End If", "End" and "If" are each
        // matched by their own pattern.
        keywords.Add(@"\b((?i)end)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)exit)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)for)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)each)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)select)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)try)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)catch)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)finally)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)sub)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)function)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)class)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)module)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)interface)\b", keywordTextFormat);
        // "and" does not match the front of "AndAlso", because the following "A" is a word
        // character and leaves no boundary. "andalso" therefore has its own pattern, and the same
        // holds for "or" and "orelse".
        keywords.Add(@"\b((?i)and)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)andalso)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)or)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)orelse)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)namespace)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)then)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)structure)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)byref)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)byval)\b", keywordTextFormat);
        // Type names such as "integer", "string" and "object" share the keyword format instead of
        // a separate type color.
        keywords.Add(@"\b((?i)integer)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)single)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)double)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)byte)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)boolean)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)string)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)datetime)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)case)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)implements)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)inherits)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)of)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)in)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)me)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)with)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)from)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)property)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)get)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)set)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)readonly)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)as)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)new)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)shared)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)object)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)true)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)false)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)option)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)explicit)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)overridable)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)overrides)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)mustoverride)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)notoverridable )\b", keywordTextFormat);
        keywords.Add(@"\b((?i)mustinherit)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)notinheritable)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)throw)\b", keywordTextFormat);
        keywords.Add(@"\b((?i)return)\b", keywordTextFormat);

        // An apostrophe opens a comment, and the lazy .*? runs from there up to the $ anchor. For
        // example, "x = 1 ' note" colors "' note" green.
        keywords.Add(@"('(.*?)$)", commentTextFormat);
        // Numbers use the shared integer pattern from the base class.
        keywords.Add(NumbersInt, numberTextFormat);
        // A double-quoted string must close on its own line. A backslash is consumed together with
        // the next character, so "a\"b" is matched as one string.
        keywords.Add(@"""((\\[^\n]|[^""\n])*)""", stringTextFormat);

        // The result is newly built on every call.
        return keywords;
    }
}
