/*
 * Holds one grid column's name, width and display order, and converts it to and from a column XML
 * element. Save writes the three values as attributes with invariant number formatting, and Load
 * reads them back the same way, so saved layouts read back the same under any culture.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace GarreTix.Controls.Base.Grids
{
    public class GridColumn
    {
        #region Fields

        private string name;
        private int width;
        private int orderIndex;

        #endregion

        #region Properties

        public string Name
        {
            get => name;
            set => name = value;
        }

        public int Width
        {
            get => width;
            set => width = value;
        }

        public int OrderIndex
        {
            get => orderIndex;
            set => orderIndex = value;
        }

        #endregion

        #region Methods

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("column");

            xw.WriteAttributeString("name", name);
            xw.WriteAttributeString("width", width.ToString(NumberFormatInfo.InvariantInfo));
            xw.WriteAttributeString("order-index", orderIndex.ToString(NumberFormatInfo.InvariantInfo));

            xw.WriteEndElement();
        }

        /// <summary>
        /// The element's own name is not checked. A width or order-index that fails to parse takes
        /// the 0 passed as the fallback.
        /// </summary>
        public static GridColumn Load(XElement xElement)
        {
            return new GridColumn()
            {
                name = XmlUtils.GetValue(xElement.Attribute("name")),
                width = Parsers.ParseIntInvariant(XmlUtils.GetValue(xElement.Attribute("width")), 0),
                orderIndex = Parsers.ParseIntInvariant(XmlUtils.GetValue(xElement.Attribute("order-index")), 0)
            };
        }

        #endregion
    }
}
