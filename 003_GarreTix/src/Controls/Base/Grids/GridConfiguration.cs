/*
 * Stores a named list of grid column settings. It writes itself as a grid-configuration element,
 * with the name as an attribute and one child per column, and reads that shape back from an
 * XElement. Column elements are written and read by GridColumn.
 */
using System.Collections.Generic;
using System.Xml;
using GarreTix.Common.Utils;
using System.Xml.Linq;

namespace GarreTix.Controls.Base.Grids
{
    public class GridConfiguration
    {
        private string name;

        public string Name
        {
            get => name;
            set => name = value;
        }

        public List<GridColumn> Columns
        {
            get => columns;
            set => columns = value;
        }

        private List<GridColumn> columns = new List<GridColumn>();

        public GridConfiguration()
        {

        }

        public GridConfiguration(string name) : this()
        {
            this.name = name;
        }

        /// <summary>
        /// Writes only its own element. The caller owns the writer, the document and any enclosing
        /// element.
        /// </summary>
        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("grid-configuration");
            xw.WriteAttributeString("name", name);

            foreach (var column in columns)
            {
                column.Save(xw);
            }

            xw.WriteEndElement();
        }

        /// <summary>
        /// Only child elements named column are read, in document order, and any other children are
        /// ignored. The name comes through XmlUtils.GetValue from the name attribute.
        /// </summary>
        public static GridConfiguration Load(XElement xElement)
        {
            GridConfiguration answer = new GridConfiguration();

            answer.Name = XmlUtils.GetValue(xElement.Attribute("name"));

            foreach (XElement column in xElement.Elements("column"))
            {
                var c = GridColumn.Load(column);
                answer.columns.Add(c);
            }

            return answer;
        }
    }
}
