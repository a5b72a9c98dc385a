/*
 * Maps a language name to its highlighting rules and returns the pattern-to-format table for an
 * editor. GetSyntaxHighlightKeywords calls GetSyntaxHighlight, asks the returned object for its
 * patterns, and converts them for dark mode when the renderer's basic style is dark.
 */
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting;

public class SyntaxHighlightResolver
{
    /// <summary>
    /// Names are compared exactly and case-sensitively, so "Php" and "PHP" are both listed while
    /// "php" returns null. Several aliases, such as "VB6" or "SQLite", share one class. Each call
    /// creates a new highlight object.
    /// </summary>
    public CodeEditorSyntaxHighlight? GetSyntaxHighlight(string language)
    {
        switch (language)
        {
            case "CSharp": return new CSharpSyntaxHighlight();
            case "VbNet":
            case "VisualBasic":
            case "VB6": return new VbNetSyntaxHighlight();
            case "Java": return new JavaSyntaxHighlight();
            case "Cpp": return new CppSyntaxHighlight();
            case "Python": return new PythonSyntaxHighlight();
            case "Php":
            case "PHP": return new PhpSyntaxHighlight();
            case "Dart": return new DartSyntaxHighlight();
            case "JavaScript": return new JavaScriptSyntaxHighlight();
            case "TypeScript": return new TypeScriptSyntaxHighlight();
            case "Delphi":
            case "ObjectPascal": return new DelphiSyntaxHighlight();
            case "Ruby": return new RubySyntaxHighlight();
            case "ActionScript": return new ActionScriptHighlight();
            case "SqlDdl":
            case "MsSql":
            case "SQLite": return new SqlDdlSyntaxHighlight();
            case "Xsd": return new XsdSyntaxHighlight();
            case "ProtocolBuffer": return new ProtocolBufferSyntaxHighlight();
            case "Rust": return new RustSyntaxHighlight();
            default: return null;
        }
    }

    public Dictionary<string, TextFormat> GetSyntaxHighlightKeywords(string language)
    {
        CodeEditorSyntaxHighlight? highlight = GetSyntaxHighlight(language);
        // An unknown language yields an empty dictionary, so this method never returns null.
        Dictionary<string, TextFormat> keywords = highlight?.GetKeywords() ?? new Dictionary<string, TextFormat>();
        // The dark-mode setting is read at call time, so the same language can produce different
        // colors before and after a theme change.
        if (ApplicationRenderer.BasicStyle.IsDarkMode)
            keywords = TextFormat.ConvertToDarkMode(keywords);
        return keywords;
    }
}
