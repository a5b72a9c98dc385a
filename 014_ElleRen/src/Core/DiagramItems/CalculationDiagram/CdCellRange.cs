using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DataStructures;
using ElleRen.Core.Projecting.Model;
using ElleRen.ProjectXml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    /// <summary>
    /// Calculation diagram range.
    /// </summary>
    public class CdCellRange
    {
        /// <summary>
        /// Plain value holder with private setters; a range never changes after construction or
        /// loading.
        /// </summary>
        private string name;
        private int startRow;
        private int endRow;
        private int startColumn;
        private int endColumn;

        /// <summary>
        /// Gets or sets name of the range.
        /// </summary>
        public string Name
        {
            get { return name; }
            private set { name = value; }
        }

        /// <summary>
        /// Gets or sets start row.
        /// </summary>
        public int StartRow
        {
            get { return startRow; }
            private set { startRow = value; }
        }

        /// <summary>
        /// Gets or sets end row.
        /// </summary>
        public int EndRow
        {
            get { return endRow; }
            private set { endRow = value; }
        }

        /// <summary>
        /// Gets or sets start column.
        /// </summary>
        public int StartColumn
        {
            get { return startColumn; }
            private set { startColumn = value; }
        }

        /// <summary>
        /// Gets or sets end column.
        /// </summary>
        public int EndColumn
        {
            get { return endColumn; }
            private set { endColumn = value; }
        }

        #region Constructors and destructor
        /// <summary>
        /// Create new instance of Cell range.
        /// </summary>
        public CdCellRange()
        {
            // The default range is all zeros with a null name, and ToString then returns an empty
            // string.
            this.startRow = 0;
            this.endRow = 0;
            this.startColumn = 0;
            this.endColumn = 0;
        }

        /// <summary>
        /// Create new instance of Cell range.
        /// </summary>
        /// <param name="name">Range name.</param>
        /// <param name="startRow">First row.</param>
        /// <param name="endRow">Last  row.</param>
        /// <param name="startColumn">First column.</param>
        /// <param name="endColumn">Last column.</param>
        public CdCellRange(string name, int startRow, int endRow, int startColumn,
            int endColumn)
        {
            this.name = name;
            this.startRow = startRow;
            this.endRow = endRow;
            this.startColumn = startColumn;
            this.endColumn = endColumn;
        }

        /// <summary>
        /// Create new instance of Cell range.
        /// </summary>
        /// <param name="range">Value of another cell range object.</param>
        public CdCellRange(CdCellRange range)
        {
            // Copies each field of the given range; a null argument throws NullReferenceException.
            this.name = range.name;
            this.startRow = range.startRow;
            this.endRow = range.endRow;
            this.startColumn = range.startColumn;
            this.endColumn = range.endColumn;
        }
        #endregion

        /// <inheritdoc />
        public override string ToString()
        {
            return (this.name ?? "");
        }

        /// <summary>
        /// Save cell range to XML.
        /// </summary>
        /// <param name="xw">Xml writer.</param>
        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("range");

            xw.WriteAttributeString("name", this.name);
            // Numbers are written with the invariant format so they read back the same in any
            // culture.
            xw.WriteAttributeString("sr", this.startRow.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            xw.WriteAttributeString("er", this.endRow.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            xw.WriteAttributeString("sc", this.startColumn.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            xw.WriteAttributeString("ec", this.endColumn.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));

            xw.WriteEndElement();
        }

        /// <summary>
        /// Initialize new instance of CdCellRange from XML.
        /// </summary>
        /// <param name="xElem">XML Element.</param>
        /// <returns>New instance of CdCellRange class.</returns>
        public static CdCellRange GetFromXElement(XElement xElem)
        {
            // Missing or unreadable numeric attributes load as 0, and no check is made that a
            // start is not past its end.
            return new CdCellRange()
            {
                name = XmlUtils.GetValue(xElem.Attribute("name")),
                startRow = XmlUtils.GetIntValue(xElem.Attribute("sr"), 0),
                endRow = XmlUtils.GetIntValue(xElem.Attribute("er"), 0),
                startColumn = XmlUtils.GetIntValue(xElem.Attribute("sc"), 0),
                endColumn = XmlUtils.GetIntValue(xElem.Attribute("ec"), 0)
            };
        }
    }
}
