/*
 * Carries the message text of a single export check warning.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Exporting
{
    public class CheckWarning
    {
        public string Text
        {
            get;
            set;
        }

        public CheckWarning(string text)
        {
            Text = text;
        }
    }
}
