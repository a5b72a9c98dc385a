/*
 * Holds the ordered list of allowed items for an enumeration property type and moves it to and
 * from XML. Save writes an enumeration element with one item child per entry, and LoadFromElement
 * rebuilds the list from the item children of the element it is given, keeping document order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.CustomDiagramming
{
    [Serializable]
    public class EnumerationTypeDefinition : AddionalPropertyTypeDefinition
    {
        public List<EnumerationItem> Items
        {
            get { return this.items; }
            set { this.items = value; }
        }

        private List<EnumerationItem> items = new List<EnumerationItem>();

        public EnumerationTypeDefinition()
        {
        }

        /// <summary>
        /// Copies the list but not its items, so both definitions share the same EnumerationItem
        /// objects; a null list in the source leaves this one's empty list in place.
        /// </summary>
        public EnumerationTypeDefinition(EnumerationTypeDefinition other)
        {
            if (other.items != null)
            {
                this.items = new List<EnumerationItem>(other.items);
            }
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("enumeration");

            foreach (EnumerationItem item in this.items)
            {
                xw.WriteElementString("item", item.Text);
            }

            xw.WriteEndElement();
        }

        public static EnumerationTypeDefinition LoadFromElement(XElement xElement)
        {
            EnumerationTypeDefinition retVal = new EnumerationTypeDefinition();

            IEnumerable<XElement> itemNodes = xElement.Elements("item");
            foreach (XElement itemElement in itemNodes)
            {
                retVal.items.Add(new EnumerationItem(XmlUtils.GetValue(itemElement)));
            }

            return retVal;
        }

        public override AddionalPropertyTypeDefinition Clone()
        {
            return new EnumerationTypeDefinition(this);
        }
    }
}
