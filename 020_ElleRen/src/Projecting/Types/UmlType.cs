using System.Collections.Generic;
using System.Xml.Linq;
using ElleRen.Utils;
using System;

namespace ElleRen.Projecting.Types
{
	/// <summary>
	/// Every Uml object is based on a type object.  This type defines certain aspects of the object.  This way we can
	/// have rectangular, rounded rectangle or other types of classes, states, components, etc.
    /// The type also defines mappings which are used to create new elements from other elements.  An example of this
    /// is hitting Enter on a class would create another class, or hitting Enter on a state would create another state.
	/// </summary>
    public class UmlType
    {
		/// <summary>
		/// Returns a new type object loaded from the xml element given.  The prefix is also given so that the id can be
        /// built for the type.
		/// </summary>
        public static UmlType Load(string prefix, XElement xElem)
        {
            string xName = XmlUtils.GetValue(xElem.Attribute("name"));
            string xDescription = XmlUtils.GetValue(xElem.Attribute("description"));

            UmlType xtype = new UmlType(xName, xDescription);
            // The id is the prefix and the name joined by a dot, so a prefix "uml" and a name
            // "State" give "uml.State"; a missing name attribute still leaves the trailing dot.
            xtype.id = prefix + "." + xName;
            
            IEnumerable<XElement> xMappings = xElem.Elements("mapping");
            foreach (XElement xMapping in xMappings)
            {
                // Mappings keep the order in which the mapping elements appear in the xml, and a
                // type with no mapping elements ends up with an empty list.
                xtype.mappings.Add(TypeMapping.Load(xMapping));
            }

            return xtype;
        }

        /// <summary>
        /// The name of the type.
        /// </summary>
        private string name;
        /// <summary>
        /// The name of the type.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// A unique id that references the type.
        /// </summary>
        private string id;
        /// <summary>
        /// A unique id that references the type.
        /// </summary>
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// A description of the type.
        /// </summary>
        private string description;
        /// <summary>
        /// A description of the type.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// The mappings that map this type to other types.
        /// </summary>
        private List<TypeMapping> mappings = new List<TypeMapping>();
        /// <summary>
        /// The mappings that map this type to other types.
        /// </summary>
        public List<TypeMapping> Mappings
        {
            get { return mappings; }
            set { mappings = value; }
        }

        /// <summary>
        /// Creates a new instance of the uml type class with the name given.
        /// </summary>
        public UmlType(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Creates a new instance of the uml type class with the name and description given.
        /// </summary>
        public UmlType(string name, string description)
        {
            this.name = name;
            this.description = description;
        }

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        public override string ToString()
        {
            // A type named "State" with the id "uml.State" shows as "State (uml.State)".
            return name + " (" + id + ")";
        }
    }
}
