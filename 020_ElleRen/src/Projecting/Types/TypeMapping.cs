/*
 * Pairs a type name with the name of the type set it applies to, as read from an XML element.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Linq;
using ElleRen.Utils;

namespace ElleRen.Projecting.Types
{
	public class TypeMapping
	{
		private string typeName;
		public string TypeName {
			get {return typeName;}
			set {typeName = value;}
		}
		
		private string forTypeSet;
		public string ForTypeSet {
			get {return forTypeSet;}
			set {forTypeSet = value;}
		}

		public TypeMapping (string forTypeSet, string typeName) {
			this.forTypeSet = forTypeSet;
			this.typeName = typeName;
		}

        /// <summary>
        /// Reads the "type" and "for" attributes. The constructor takes the type set first and the
        /// type name second.
        /// </summary>
        public static TypeMapping Load(XElement xElem)
        {
            string type = XmlUtils.GetValue(xElem.Attribute("type"));
            string forTypeSet = XmlUtils.GetValue(xElem.Attribute("for"));
            return new TypeMapping(forTypeSet, type);
        }
	}
}
