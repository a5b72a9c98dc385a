using System.Collections.Generic;
using GarreTix.Controls.CodeEditorControl;

namespace ElleRen.SyntaxHighlighting
{
    /// <summary>
    /// Each entry maps a regular expression to the text format used for its matches.
    /// </summary>
    public abstract class CodeEditorSyntaxHighlight
    {
        public abstract Dictionary<string, TextFormat> GetKeywords();
    }
}
