/*
 * Pairs a display text with any object, so a list control can show the text while code reads back
 * the object.
 */
using System.Windows.Forms;

namespace ElleRen.Utils
{
    public class ObjectComboItem
    {
        private object objectItem;
        private string text;

        public object ObjectItem
        {
            get { return objectItem; }
            set { objectItem = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public ObjectComboItem(string text, object obj)
        {
            objectItem = obj;
            this.text = text;
        }

        public override string ToString()
        {
            // A null text shows as an empty entry rather than null.
            return text ?? "";
        }
    }
}
