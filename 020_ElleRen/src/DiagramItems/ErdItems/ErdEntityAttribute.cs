/*
 * Holds one database column of an ERD table (name, type, size, nullability, key flags, default
 * value, description) and renders it as the single line of text shown in the table, prefixed by a
 * key marker.
 */
using System;
using System.Text;

namespace ElleRen.DiagramItems.ErdItems
{
    /// <summary>
    /// Class that holds database table attribute details.
    /// </summary>
    [Serializable]
    public class ErdEntityAttribute
    {
        #region Db Attribute Variables
        /// <summary>
        /// Backing fields; each one is read directly by ToString.
        /// </summary>
        private string name;

        private string type;

        private string typeSize;

        private bool isNullable;

        private bool isPrimaryKey;

        private bool isForeignKey;

        private string defaultValue;

        private string description;
        #endregion

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string TypeSize
        {
            get { return typeSize; }
            set { typeSize = value; }
        }

        public bool IsNullable
        {
            get { return isNullable; }
            set { isNullable = value; }
        }

        public bool IsPrimaryKey
        {
            get { return isPrimaryKey; }
            set { isPrimaryKey = value; }
        }

        public bool IsForeignKey
        {
            get { return isForeignKey; }
            set { isForeignKey = value; }
        }

        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        // UML notation for representing primary and foreign keys in ERD
        private readonly string primaryKeySymbol = "+";
        private readonly string foreignKeySymbol = "#";
        private readonly string primaryForeignKeySymbol = "+#";

        // Constructors
        public ErdEntityAttribute() { }

        // For rendering the table text on tables.
        public override string ToString()
        {
            // Determine which symbol to prefix the text with, depending on key values.
            string symbol = "";
            // Primary and foreign together give "+#", primary alone "+", foreign alone "#", and
            // neither leaves the symbol empty, so the line then starts with a space.
            if (IsPrimaryKey)
            {
                if (IsForeignKey)
                {
                    symbol = primaryForeignKeySymbol;
                }
                else
                {
                    symbol = primaryKeySymbol;
                }
            }
            else if (IsForeignKey)
            {
                symbol = foreignKeySymbol;
            }

            StringBuilder returnValue = new StringBuilder();
            // Format for the ERD string.
            returnValue.Append(symbol);
            returnValue.Append(" ");
            returnValue.Append(name);
            returnValue.Append(" : ");
            returnValue.Append(type);
            // The size part is skipped for a null or empty size; when present it is wrapped as "
            // (size) ", whose trailing space joins the leading space of the nullability part, so a
            // non-nullable primary key id of type int and size 11 renders as "+ id : int (11)  NOT
            // NULL ".
            if (!string.IsNullOrEmpty(typeSize))
            {
                returnValue.Append(" (");
                returnValue.Append(typeSize);
                returnValue.Append(") ");
            }
            if (isNullable)
            {
                returnValue.Append(" NULL ");
            }
            else
            {
                returnValue.Append(" NOT NULL ");
            }
            // The default value follows the trailing space of the nullability part, for example "
            // NULL = 0"; a null name or type appends nothing, leaving an empty slot in the line.
            if (!string.IsNullOrEmpty(defaultValue)) 
            {
                returnValue.Append("= ");
                returnValue.Append(defaultValue);
            }

            return returnValue.ToString();
        }
    }
}
