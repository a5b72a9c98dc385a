/*
 * Keeps item styles keyed by name; AddNewStyle builds a new ItemStyle from a name and an existing
 * style and stores it under that name.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Projecting.Styles
{
    public class AllStyles
    {
        public AllStyles()
        {
        }

        public Dictionary<string, ItemStyle> Styles
        {
            get { return styles; }
            set { styles = value; }
        }
        private Dictionary<string, ItemStyle> styles = new Dictionary<string, ItemStyle>();

        public void AddNewStyle(string name, ItemStyle style)
        {
            // Dictionary.Add throws on a null or duplicate name, so each name can be added once.
            styles.Add(name, new ItemStyle(name, style));
        }
    }
}
