/*
 * One end of an association: role name, entity type name as written in the XML, which may carry a
 * "Self." prefix that the importer strips before lookup, and multiplicity.
 */
using System;

namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    public class EdmxEnd
    {
        private string role;
        private string type;
        private Multiplicity multiplicity;

        public string Role
        {
            get
            {
                return role;
            }

            set
            {
                role = value;
            }
        }

        public string Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Missing or unrecognised multiplicity text is parsed as One.
        /// </summary>
        public Multiplicity Multiplicity
        {
            get
            {
                return multiplicity;
            }

            set
            {
                multiplicity = value;
            }
        }
    }
}
