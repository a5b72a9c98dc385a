using GarreTix.Common.CommonInterfaces;

namespace GarreTix.Controls.FastGrid
{
    /// <summary>
    /// A cell value that shows a text with an icon before it; the icon is the same at every zoom.
    /// </summary>
    public class TextWithIcon : ITextWithIcon
    {
        private readonly Image? icon;

        public TextWithIcon(string text, Image? icon)
        {
            Text = text;
            this.icon = icon;
        }

        public string Text { get; }

        public Image? GetIcon(float zoom) => icon;

        public override string ToString() => Text;
    }
}
