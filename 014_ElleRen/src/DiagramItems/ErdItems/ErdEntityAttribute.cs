/*
 * Holds one column of an entity in an entity-relationship diagram and turns it into a single
 * display line in ToString. The key flags pick a prefix symbol, and then name, type, optional
 * size, nullability and optional default follow in a fixed order.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;

namespace ElleRen.DiagramItems.ErdItems
{
    [Serializable]
    public class ErdEntityAttribute
    {
        private String name;
        private String type;
        private String typeSize;
        private Boolean isNullable;
        private Boolean isPrimaryKey;
        private Boolean isForeignKey;
        private String defaultValue;
        private String description;

        /// <summary>
        /// Prefix symbols for ToString: one for a primary key, one for a foreign key, and the
        /// combined one when both flags are set.
        /// </summary>
        private readonly String primaryKeySymbol = "+";
        private readonly String foreignKeySymbol = "#";
        private readonly String primaryForeignKeySymbol = "+#";
        #region Properties
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public String Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Velikost jako string - ten vystup se vypise v zavorce ( (65) ) za nazvem typu
        /// </summary>
        public String TypeSize
        {
            get { return typeSize; }
            set { typeSize = value; }
        } 
    
        public Boolean IsNullable
        {
            get { return isNullable; }
            set { isNullable = value; }
        }

        public Boolean IsPrimaryKey
        {
            get { return isPrimaryKey; }
            set { isPrimaryKey = value; }
        }

        public Boolean IsForeignKey
        {
            get { return isForeignKey; }
            set { isForeignKey = value; }
        }

        public String DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public String Description
        {
            get { return description; }
            set { description = value; }
        }
        #endregion

        public ErdEntityAttribute()
        {
            
        }

        public override string ToString()
        {
            // Stays empty when neither key flag is set, so the line then starts with the
            // separating space.
            String text = "";

            if (IsPrimaryKey)
            {
                if (IsForeignKey)
                {
                    text = primaryForeignKeySymbol;
                }
                else
                {
                    text = primaryKeySymbol;
                }
            }
            else if (IsForeignKey)
            {
                text = foreignKeySymbol;
            }

            StringBuilder sb = new StringBuilder();

            sb.Append(text);
            sb.Append(" ");
            sb.Append(name);

            sb.Append(" : ");
            sb.Append(type);

            // An empty or null size adds nothing, not even empty brackets.
            if (!string.IsNullOrEmpty(typeSize))
            {
                sb.Append(" (");
                sb.Append(typeSize);
                sb.Append(") ");
            }

            // Every line gets exactly one of NULL or NOT NULL, padded with a space on both sides.
            if (isNullable)
            {
                sb.Append(" NULL ");
            }
            else
            {
                sb.Append(" NOT NULL ");
            }

            // The default part is written only for a non-empty value.
            if (!string.IsNullOrEmpty(defaultValue))
            {
                sb.Append("= ");
                sb.Append(defaultValue);
            }

            // Example: primary key id, type int, size 10, not nullable, default 0 gives "+ id :
            // int (10)  NOT NULL = 0". The two spaces appear where the size's trailing space meets
            // the padded NOT NULL.
            return sb.ToString();
        }
    }
}
