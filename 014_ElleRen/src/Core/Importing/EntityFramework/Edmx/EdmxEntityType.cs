/*
 * An SSDL entity type: its name, key and ordered property list, where ProcessEntityType adds
 * properties in place and sets each one's Owner.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    public class EdmxEntityType
    {
        private string name;
        private EdmxKey key;
        private List<EdmxProperty> properties = new List<EdmxProperty>();

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public EdmxKey Key
        {
            get
            {
                return key;
            }

            set
            {
                key = value;
            }
        }

        public List<EdmxProperty> Properties
        {
            get
            {
                return properties;
            }
        }

        /// <summary>
        /// Returns the first property whose name matches exactly and case-sensitively, or null when
        /// none does; BindKeys adds that result to the key as it is.
        /// </summary>
        public EdmxProperty ResolveProperty(string propertyRef)
        {
            return properties.FirstOrDefault(x => x.Name == propertyRef);
        }
    }
}
