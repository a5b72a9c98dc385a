/*
 * Raw attribute values of one SSDL EntitySet element, copied as strings without validation.
 */
using System;

namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    public class EdmxEntitySet
    {
        private string name;
        private string schema;
        private string type;
        private string entityType;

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

        public string Schema
        {
            get
            {
                return schema;
            }

            set
            {
                schema = value;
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
        /// BuildElements maps this value, with "Self." removed, to Schema, and that schema picks
        /// the folder the entity lands in; two entity sets with the same EntityType across all
        /// imported files make the ToDictionary call throw.
        /// </summary>
        public string EntityType
        {
            get
            {
                return entityType;
            }

            set
            {
                entityType = value;
            }
        }
    }

}
