using System.Collections.Generic;

namespace ElleRen.Dialogs.Exporting
{
    /// <summary>
    /// A part of a custom file name pattern: plain text or a variable (&lt;name:parameters&gt;).
    /// </summary>
    public interface INamePatternItem
    {
    }

    /// <summary>
    /// Text of a file name pattern that goes into each name as it is.
    /// </summary>
    public class NamePatternText : INamePatternItem
    {
        public string Text { get; set; }

        public NamePatternText(string text)
        {
            Text = text;
        }
    }

    /// <summary>
    /// A custom file name pattern as NamePatternParser reads it: its texts and variables in order.
    /// </summary>
    public class NamePattern
    {
        public List<INamePatternItem> Items { get; } = new List<INamePatternItem>();
    }
}
