/*
 * Carries the raw Name and Association attribute strings of an SSDL AssociationSet element; the
 * importer stores them as read and never resolves AssociationRef to an EdmxAssociation.
 */
namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    public class EdmxAssociationSet
    {
        private string name;
        private string associationRef;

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

        public string AssociationRef
        {
            get
            {
                return associationRef;
            }

            set
            {
                associationRef = value;
            }
        }
    }

}
