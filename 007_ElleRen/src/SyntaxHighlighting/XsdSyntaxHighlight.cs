/*
 * Supplies XSD highlighting with three patterns. Tags in angle brackets are blue, double-quoted
 * attribute values dark red, and XML comments green.
 */
using GarreTix.Controls;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting;

public class XsdSyntaxHighlight : CodeEditorSyntaxHighlight
{
    public override Dictionary<string, TextFormat> GetKeywords()
    {
        Dictionary<string, TextFormat> keywords = [];
        TextFormat keywordTextFormat = new(0, 0, FontStyle.Regular, Color.Blue);
        TextFormat commentTextFormat = new(0, 0, FontStyle.Regular, Color.Green);
        TextFormat numberTextFormat = new(0, 0, FontStyle.Regular, Color.DarkBlue);
        TextFormat stringTextFormat = new(0, 0, FontStyle.Regular, Color.DarkRed);

        // A tag runs from "<" to the first ">", so `<xs:element name="a">` is one match, including
        // the quoted value inside it.
        keywords.Add(@"<[^>]+>", keywordTextFormat);
        keywords.Add(@"""((\\[^\n]|[^""\n])*)""", stringTextFormat);
        // [\s\S] matches newlines, so a comment can span lines. The lazy *? ends it at the first
        // "-->".
        keywords.Add(@"<!--[\s\S]*?-->", commentTextFormat);

        return keywords;
    }
}
