using GarreTix.Controls.EnhancedList;
using ElleRen.Patterns.FieldPatterns;

namespace ElleRen.Sidebars.FieldPatterns
{
    /// <summary>A field pattern in the sidebar's list, shown by its name.</summary>
    internal class FieldPatternListItem : OneLineListItem
    {
        public FieldPatternListItem(FieldPattern pattern) : base(pattern.Name, false, pattern)
        {
            Pattern = pattern;
        }

        public FieldPattern Pattern { get; }
    }
}
