/*
 * Identifies a style either by a class name or by an ItemType, so it can serve as a dictionary or
 * set key. Equals and GetHashCode both use the two fields, so identifiers built the same way
 * match. GetDefaultStyleName and ToString prefer the type whenever one is set and fall back to the
 * class name otherwise.
 */
using System;
using ElleRen.DiagramItems;
using DrSvg;

namespace ElleRen.Projecting.Styles
{
    public class StyleIdentifier
    {
        private ItemType type;

        private string className;

        public ItemType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }
        

        /// <summary>
        /// Only the class name is set, and the type keeps its default.
        /// </summary>
        public StyleIdentifier(string className)
        {
            this.className = className;
        }

        /// <summary>
        /// The class name stays null, so a type-based key never matches a name-based one.
        /// </summary>
        public StyleIdentifier(ItemType type)
        {
            this.type = type;
        }

        public override int GetHashCode()
        {
            // Sums the hashes of whichever parts are non-null. A key built only from "note" hashes
            // exactly like "note".
            var retVal = 0;
            if (className != null)
                retVal += className.GetHashCode();
            if (type != null)
                retVal += type.GetHashCode();
            return retVal;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!(obj is StyleIdentifier)) return false;
            var obj2 = (StyleIdentifier)obj;
            if (obj2.ClassName != className) return false;
            if (type == null)
            {
                if (obj2.type != null) return false;
            }
            else if(!obj2.type.Equals(type))
            {
                return false;
            }
            return true;
        }

        internal string GetDefaultStyleName()
        {
            if (type != null)
            {
                // For example, a type whose DefaultName is "Actor" yields "ActorStyle".
                return Type.DefaultName + "Style";
            }
            return className;
        }

        public override string ToString()
        {
            if (type != null)
            {
                return "[ " + Type.ToString() + " ]";
            }
            return className;
        }
    }
}
