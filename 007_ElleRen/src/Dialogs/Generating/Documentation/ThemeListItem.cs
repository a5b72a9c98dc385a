using GarreTix.Controls.EnhancedList;
using ElleRen.Core.Generation.DocumentThemes;

namespace ElleRen.Dialogs.Generating.Documentation
{
    /// <summary>A document theme in the theme list of the documentation dialog: its name, the theme as its value.</summary>
    public class ThemeListItem : EnhancedListItem
    {
        public ThemeListItem(DocumentTheme theme)
            : base(theme?.Name ?? "", false, theme)
        {
        }

        public DocumentTheme Theme => Tag as DocumentTheme;
    }
}
