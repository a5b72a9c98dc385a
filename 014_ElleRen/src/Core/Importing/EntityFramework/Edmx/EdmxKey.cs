/*
 * PropertyRefs holds key property names read from the XML; Properties holds the matching property
 * objects that BindKeys resolves afterwards, in the same order.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    public class EdmxKey
    {
        private List<string> propertyRefs = new List<string>();
        private List<EdmxProperty> properties = new List<EdmxProperty>();

        public List<string> PropertyRefs
        {
            get
            {
                return propertyRefs;
            }
        }

        public List<EdmxProperty> Properties
        {
            get
            {
                return properties;
            }
        }
    }
}
