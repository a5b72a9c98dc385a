/*
 * Pairs an identifying name with display text for list or combo entries. ToString returns the
 * text, so controls that show items through ToString display it, while code reads Name to tell
 * entries apart.
 */
using System.Windows.Forms;

namespace ElleRen.Core.Utils
{
    public class NamedComboItem
    {
        private string name;
        private string text;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        public NamedComboItem(string name, string text)
        {
            this.name = name;
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
