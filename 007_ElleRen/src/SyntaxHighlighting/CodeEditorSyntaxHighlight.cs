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

        // The comment, number and string patterns that several languages share, as the older
        // highlighters write them beside their keywords.
        protected const string DoubleSlashedCommentExpr = @"(//(.*?)$)";
        protected const string DoubleDashedCommentExpr = @"(--(.*?)$)";
        protected const string DelimitedCommentExpr = @"(/\*(.*?)\*/)";
        protected const string NumbersInt = @"(^[-+]?[0-9]*\.?[0-9]+$)";
        protected const string StringExprDquote = "\"((\\\\[^\\n]|[^\"\\n])*)\"";
        protected const string StringExprSquote = "'((\\\\[^\\n]|[^'\\n])*)'";
    }
}
