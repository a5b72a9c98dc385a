using System.Collections.Generic;

namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    /// <summary>
    /// Represents an EDMX schema
    /// </summary>
    public class EdmxSchema
    {
        /// <summary>
        /// Created with the object and exposed without a setter, so callers add to these lists in
        /// place and never get null.
        /// </summary>
        private List<EdmxEntityType> entityTypes = new List<EdmxEntityType>();
        private List<EdmxAssociation> associations = new List<EdmxAssociation>();

        /// <summary>
        /// Gets the <see cref="EdmxEntityType"/>s in the schema
        /// </summary>
        public List<EdmxEntityType> EntityTypes
        {
            get { return entityTypes; }
        }

        /// <summary>
        /// Gets the <see cref="EdmxAssociation"/>s in the schema
        /// </summary>
        public List<EdmxAssociation> Associations
        {
            get { return associations; }
        }

        /// <summary>
        /// Gets or sets the <see cref="EdmxEntityContainer"/>
        /// </summary>
        public EdmxEntityContainer EntityContainer
        {
            // Unlike the lists, the container has no default and stays null until a reader assigns
            // it.
            get;
            set;
        }
    }
}
