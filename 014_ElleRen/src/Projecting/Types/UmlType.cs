using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ElleRen.Utils;

namespace ElleRen.Projecting.Types {
    ///<summary>
    /// Uml type
    ///</summary>
    public class UmlType {
        private string name;

        ///<summary>
        /// Name
        ///</summary>
        public string Name {
            get { return name; }
            set { name = value; }
        }

        private string id;

        ///<summary>
        /// Id
        ///</summary>
        public string Id {
            get { return id; }
            set { id = value; }
        }

        private string description;

        ///<summary>
        /// Description
        ///</summary>
        public string Description {
            get { return description; }
            set { description = value; }
        }

        private List<TypeMapping> mappings = new List<TypeMapping>();

        ///<summary>
        /// Mappings
        ///</summary>
        public List<TypeMapping> Mappings {
            get { return mappings; }
            set { mappings = value; }
        }

        ///<summary>
        /// Create instance
        ///</summary>
        ///<param name="name">Name</param>
        public UmlType(string name) {
            this.name = name;
        }

        ///<summary>
        /// Create instance
        ///</summary>
        ///<param name="name">Name</param>
        ///<param name="description">Description</param>
        public UmlType(string name, string description) {
            this.name = name;
            this.description = description;
        }

        ///<summary>
        /// Load type from element
        ///</summary>
        ///<param name="prefix">Prefix</param>
        ///<param name="xElem">Element</param>
        ///<returns>Uml type</returns>
        public static UmlType Load(string prefix, XElement xElem) {
            string name = XmlUtils.GetValue(xElem.Attribute("name"));
            string description = XmlUtils.GetValue(xElem.Attribute("description"));
            var umlType = new UmlType(name, description);
            // The id is the prefix, a dot and the name: prefix "java" and name "int" give
            // "java.int".
            umlType.id = prefix + "." + name;

            IEnumerable<XElement> mappings = xElem.Elements("mapping");
            // Mappings are read in document order and appended to any already present.
            foreach (XElement xMapping in mappings) {
                umlType.Mappings.Add(TypeMapping.Load(xMapping));
            }

            return umlType;
        }

        ///<summary>
        /// Return string representation
        ///</summary>
        ///<returns>String</returns>
        public override string ToString() {
            // For name "int" and id "java.int" this gives "int (java.int)".
            return this.name + " (" + this.id + ")";
        }
    }
}
