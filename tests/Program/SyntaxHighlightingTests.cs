using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using ElleRen.SyntaxHighlighting;
using GarreTix.Controls.CodeEditorControl;
using Xunit;

namespace Tests.Program
{
    public class SyntaxHighlightingTests
    {
        /// <summary>
        /// A line of C# in the code editor gets the language's token styles: keywords blue, the
        /// string dark red, the trailing comment green (a keyword inside it stays part of the comment).
        /// </summary>
        [Fact]
        public void CodeLineGetsTheLanguagesTokenColours()
        {
            using (var editor = new CodeEditor())
            {
                editor.Keywords = new SyntaxHighlightResolver().GetSyntaxHighlightKeywords("CSharp");
                editor.Text = "public string name = \"int\"; // class note";
                editor.ApplyAutoFormat();

                var formats = ((Dictionary<int, LineFormat>)typeof(CodeEditor).GetField("formats", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor))[0].Formats;
                var styled = formats.Values.OrderBy(x => x.Index).Select(x => (editor.Text.Substring(x.Index, x.Length), x.Color)).ToList();
                Assert.Equal(new[] { ("public", Color.Blue), ("string", Color.Blue), ("\"int\"", Color.DarkRed), ("// class note", Color.Green) }, styled);
            }
        }
    }
}
