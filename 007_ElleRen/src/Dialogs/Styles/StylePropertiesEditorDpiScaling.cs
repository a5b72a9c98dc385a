/*
 * Exposes the bold value font, which SetValueFont rebuilds after font and DPI changes.
 */
using System.Drawing;

namespace ElleRen.Dialogs.Styles
{
    partial class StylePropertiesEditor
    {
        public Font ValueFont
        {
            get { return valueFont; }
        }
    }
}
