/*
 * Holds one association parsed from an SSDL Association element: its name, its two ends in
 * document order, and an optional referential constraint. ProcessAssociation fills it; End1 or
 * End2 stays null when the element has fewer End children, and ReferentialConstraint is null when
 * there is no constraint element.
 */
namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    public class EdmxAssociation
    {
        private string name;
        private EdmxEnd end1;
        private EdmxEnd end2;
        private EdmxReferentialConstraint referentialConstraint;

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

        public EdmxEnd End1
        {
            get
            {
                return end1;
            }

            set
            {
                end1 = value;
            }
        }

        public EdmxEnd End2
        {
            get
            {
                return end2;
            }

            set
            {
                end2 = value;
            }
        }

        /// <summary>
        /// BuildErdRelationship compares the principal and dependent roles against End1's role to
        /// decide which end each of them belongs to.
        /// </summary>
        public EdmxReferentialConstraint ReferentialConstraint
        {
            get
            {
                return referentialConstraint;
            }

            set
            {
                referentialConstraint = value;
            }
        }
    }
}
