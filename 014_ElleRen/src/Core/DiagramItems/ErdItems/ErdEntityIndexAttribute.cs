using System;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting.Comparison;
using System.Xml.Linq;
using System.Xml;

namespace ElleRen.Core.DiagramItems.Erd
{
    [Serializable]
    public class ErdEntityIndexAttribute
    {
        /// <summary>
        /// Gets or sets the attribute.
        /// </summary>
        /// <value>The attribute.</value>
        [Comparable(IsReference = true)]
        public ErdEntityAttribute Attribute
        {
            get { return attribute; }
            set { attribute = value; }
        }
        private ErdEntityAttribute attribute;

        /// <summary>
        /// Gets or sets the type of the attribute.
        /// </summary>
        /// <value>The type of the attribute.</value>
        [Comparable]
        public ErdEntityIndexAttributeSortType SortType
        {
            get { return sortType; }
            set { sortType = value; }
        }
        private ErdEntityIndexAttributeSortType sortType;

        /// <summary>
        /// Whether the attribute is an included column of the index rather than one of its keys.
        /// </summary>
        [Comparable]
        public bool IsIncluded { get; set; }

        /// <summary>
        /// Used only while loading, where the fields are filled right after construction.
        /// </summary>
        private ErdEntityIndexAttribute()
        {
           
        }

        public ErdEntityIndexAttribute(ErdEntityIndexAttribute attribute)
        {
            this.attribute = attribute.attribute;
            this.sortType = attribute.sortType;
            this.IsIncluded = attribute.IsIncluded;
        }

        public ErdEntityIndexAttribute(ErdEntityAttribute attribute, ErdEntityIndexAttributeSortType sortType)
        {
            this.attribute = attribute;
            this.sortType = sortType;
        }

        public ErdEntityIndexAttribute(ErdEntityAttribute attribute, ErdEntityIndexAttributeSortType sortType, bool isIncluded)
            : this(attribute, sortType)
        {
            this.IsIncluded = isIncluded;
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("index-attribute");

            // Stores only the uid of the column; Attribute must be set, or saving throws.
            xw.WriteAttributeString("ref", Attribute.Uid);
            xw.WriteAttributeString("sort", SortTypeToString(SortType));

            xw.WriteEndElement();
        }

        /// <summary>
        /// Unknown values save as "Asc", and unknown or other text loads as Ascending, so the round
        /// trip never fails but may change the order.
        /// </summary>
        private static string SortTypeToString(ErdEntityIndexAttributeSortType sortType)
        {
            switch (sortType)
            {
                //The switch statement is specified that way just to look
                //not so different from the analogous SortTypeFromString() method.
                case ErdEntityIndexAttributeSortType.Ascending:
                    return "Asc";
                case ErdEntityIndexAttributeSortType.Descending:
                    return "Desc";
                default:
                    return "Asc";
            }
        }

        private static ErdEntityIndexAttributeSortType SortTypeFromString(string sortType)
        {
            switch (sortType)
            {
                //The switch statement is specified that way just to look
                //not so different from the analogous SortTypeToString() method.
                case "Asc":
                    return ErdEntityIndexAttributeSortType.Ascending;
                case "Desc":
                    return ErdEntityIndexAttributeSortType.Descending;
                default :
                    return ErdEntityIndexAttributeSortType.Ascending;
            }
        }


        public static ErdEntityIndexAttribute GetFromXElement(XElement xElem)
        {
            ErdEntityIndexAttribute attr = new ErdEntityIndexAttribute();

            ErdEntityAttributePlaceholder ph = new ErdEntityAttributePlaceholder(SimXmlReader.GetValue(xElem.Attribute("ref")));
            attr.Attribute = ph;
            // The "sort" attribute is required; a missing one throws, unlike "ref", which reads
            // through GetValue.
            attr.SortType = SortTypeFromString(xElem.Attribute("sort").Value);

            return attr;
        }
    }
}
