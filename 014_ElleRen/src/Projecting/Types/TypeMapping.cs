using System;
using System.Xml.Linq;
using ElleRen.Utils;

namespace ElleRen.Projecting.Types
{
    /// <summary>
    /// Represents a single mapping in a TypeSet.
    /// </summary>
    public class TypeMapping
    {
        private string typeName;
        /// <summary>
        /// Gets and sets the type for which the this mapping is setted.
        /// </summary>
        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }
        private string forTypeSet;
        /// <summary>
        /// Gets and sets the type, which is mapped to the specific DotNet type.
        /// </summary>
        public string ForTypeSet
        {
            get { return forTypeSet; }
            set { forTypeSet = value; }
        }
        /// <summary>
        /// Initializes a new object of the TypeMapping class.
        /// </summary>
        public TypeMapping(string forTypeSet, string typeName)
        {
            this.forTypeSet = forTypeSet;
            this.typeName = typeName;
        }

        /// <summary>
        /// Builds a mapping from an XML element, reading the "type" attribute as the type name and
        /// "for" as the type set. The constructor takes them in the opposite order, so forType goes
        /// first here.
        /// </summary>
        public static TypeMapping Load(XElement xElem)
        {
            // XmlUtils.GetValue is given the attribute itself, which is null when the attribute is
            // absent.
            string typeName = XmlUtils.GetValue(xElem.Attribute("type"));
            string forType = XmlUtils.GetValue(xElem.Attribute("for"));
            return new TypeMapping(forType, typeName);
        }
    }
}
