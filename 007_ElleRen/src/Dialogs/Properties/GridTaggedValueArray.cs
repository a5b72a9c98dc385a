/*
 * Shows a list of values as one grid cell, with a fixed array icon and the values joined by
 * semicolons. Project items are shown by their Name and anything else by ToString.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.CommonInterfaces;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace ElleRen.Dialogs.Properties
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class GridTaggedValueArray : ITextWithIcon
    {
        List<object> values;
        string text;

        public List<object> Values
        {
            get { return values; }
            set { values = value; }
        }

        public string Text
        {
            get { return text; }
        }

        static AnyImage icon = SvgIcon.FromBytes(Resources.Array);

        public GridTaggedValueArray(List<object> values)
        {
            this.values = values;
            // Text is built only here, so replacing Values later leaves it unchanged; for example,
            // an item named Order followed by 3 gives "Order;3".
            text = string.Join(";", values.Select(x => x is ElleRen.Core.Projecting.IIdentifiableProjectItem 
                ? ((ElleRen.Core.Projecting.IIdentifiableProjectItem)x).Name 
                : x.ToString()).ToArray());
        }

        public Image GetIcon(float zoom)
        {
            return icon.GetSmallIcon(zoom);
        }
    }
}
