using System.Collections.Generic;

namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    /// <summary>
    /// Represents a property role
    /// </summary>
    public class PropertyRole
    {
        private string role;
        /// <summary>
        /// Starts empty and has no setter; references are appended in place, and their order is
        /// kept as added.
        /// </summary>
        private List<string> propertyRefs = new List<string>();

        /// <summary>
        /// Gets or sets the role
        /// </summary>
        public string Role
        {
            // Null until set; nothing here checks it against association roles.
            get { return role; }
            set { role = value; }
        }

        /// <summary>
        /// Gets the list of property references
        /// </summary>
        public List<string> PropertyRefs
        {
            get { return propertyRefs; }
        }
    }
}
