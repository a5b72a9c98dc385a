/*
 * Immutable column-and-row pair with value equality, so two keys built from the same indices
 * compare and hash alike.
 */
using System;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    [Serializable]
    public class CdTableKey
    {
        public int ColumnIndex { get; }
        public int RowIndex { get; }
        public CdTableKey(int columnIndex, int rowIndex)
        {
            ColumnIndex = columnIndex;
            RowIndex = rowIndex;
        }
        public override bool Equals(Object obj)
        {
            // A subclass instance never equals a base key, because the exact runtime types must
            // match.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var key = (CdTableKey)obj;
            return key.ColumnIndex == this.ColumnIndex && key.RowIndex == this.RowIndex;
        }
        public override int GetHashCode()
        {
            // For (2,3): (17*7+2)*11+3 = 1334.
            return ((17 * 7 + ColumnIndex.GetHashCode()) * 11) + RowIndex.GetHashCode();
        }

        public static CdTableKey GetFromXElement(XElement xElem)
        {
            // A missing or unparsable attribute gives -1 for that index.
            int c = GarreTix.Common.Utils.Parsers.ParseIntInvariant(XmlUtils.GetValue(xElem.Attribute("c")), -1);
            int r = GarreTix.Common.Utils.Parsers.ParseIntInvariant(XmlUtils.GetValue(xElem.Attribute("r")), -1);
            return new CdTableKey(c, r);
        }
        public override string ToString()
        {
            return $"({ColumnIndex},{RowIndex})";
        }
    }
}
