/*
 * Pairs a ProjectTreeViewType with the text shown for it in a combo box.
 */
using System;
using ElleRen.FormLayoutCreators;

namespace ElleRen.FormLayoutCreators
{
    public class ViewTypeComboItem
    {
        private ProjectTreeViewType type;
        private string text;

        public ProjectTreeViewType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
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

        public ViewTypeComboItem(ProjectTreeViewType type, string text)
        {
            this.type = type;
            this.text = text;
        }
        /// <summary>
        /// Combo boxes display items through ToString, so returning the text makes the list show it
        /// instead of the class name.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }
}
