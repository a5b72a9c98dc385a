/*
 * Collects the EntitySet and AssociationSet entries of an SSDL EntityContainer; both lists exist
 * from construction and have no setters, so callers fill them in place.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    public class EdmxEntityContainer
    {
        private List<EdmxEntitySet> entitySets = new List<EdmxEntitySet>();
        private List<EdmxAssociationSet> associationSets = new List<EdmxAssociationSet>();

        public List<EdmxEntitySet> EntitySets
        {
            get
            {
                return entitySets;
            }
        }

        public List<EdmxAssociationSet> AssociationSets
        {
            get
            {
                return associationSets;
            }
        }
    }

}
