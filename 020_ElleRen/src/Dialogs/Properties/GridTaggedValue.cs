/*
 * Wraps project items for display as text with an icon. GridTaggedValueArray joins a list of
 * values into one semicolon-separated string, using the name of project items and ToString for
 * anything else. GridTaggedValue shows one item's name with an icon chosen by the item's type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.CommonInterfaces;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties
{
    public class GridTaggedValueArray : ITextWithIcon
    {
        private List<object> values;

        public List<object> Values
        {
            get { return values; }
            set { values = value; }
        }

        private string text;

        public GridTaggedValueArray(List<object> values)
        {
            this.values = values;
            // Text is built once here, so setting Values later leaves Text unchanged. For example,
            // an item named "A" followed by the number 3 gives "A;3".
            text = string.Join(";", values.Select(x => x is IProjectItem ? ((IProjectItem)x).Name : x.ToString()).ToArray());
        }

        public Image Icon { get { return ElleRen.Properties.Resources.Array; } }
        public string Text { get { return text; } }
    }

    public class GridTaggedValue : ITextWithIcon
    {
        private IProjectItem item;

        public IProjectItem Item
        {
            get { return item; }
            set { item = value; }
        }

        public GridTaggedValue(IProjectItem item)
        {
            this.item = item;
        }

        public Image Icon
        {
            get
            {
                // Any other type, including a null item, falls through to the Element icon.
                if (item is Project)
                {
                    return Core.Properties.Resources.Project;
                }
                else if (item is Folder)
                {
                    return Core.Properties.Resources.Model;
                }
                else if (item is Diagram)
                {
                    return Core.Properties.Resources.Diagram;
                }
                return Core.Properties.Resources.Element;
            }
        }

        public string Text
        {
            get 
            {
                // A null item gives empty text, while Icon still returns the Element image.
                if(item == null)
                {
                    return "";
                }   
                return item.Name; 
            }
        }
    }
    
}
