/*
 * Identifies a style by a class name, a stereotyped type, an element category, or a class name
 * paired with one of these, with value-based Equals and GetHashCode so identifiers built from the
 * same parts compare equal and hash alike. The default style name and the display text both take
 * the type first, then the category when there is no class name, and otherwise the class name.
 */
using System;
using ElleRen.Core.DiagramItems;

namespace ElleRen.Core.Projecting.Styles
{
    public class StyleIdentifier
    {
        private StereotypedType type;
        private string className;

        public StereotypedType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }

        /// <summary>The kind of element whose shapes the style is given to; None for a class or type style.</summary>
        public ElementCategory Category { get; set; }

        /// <summary>True when the class name is another name of a style that stands under its own name.</summary>
        public bool IsAlias { get; set; }

        public StyleIdentifier(string className)
        {
            this.className = className;
        }

        public StyleIdentifier(string className, bool isAlias)
        {
            this.className = className;
            this.IsAlias = isAlias;
        }

        public StyleIdentifier(ElementCategory category)
        {
            this.Category = category;
        }

        /// <summary>A named style (a style class) that is given to elements of the category.</summary>
        public StyleIdentifier(string className, ElementCategory category)
        {
            this.className = className;
            this.Category = category;
        }

        public StyleIdentifier(StereotypedType type)
        {
            this.type = type;
        }

        /// <summary>A named style (a style class) that is given to items of the type.</summary>
        public StyleIdentifier(string className, StereotypedType type)
        {
            this.className = className;
            this.type = type;
        }

        /// <summary>
        /// The hash sums the class name hash, the type hash and the category number, skipping null
        /// parts; identifiers equal under Equals share these three parts and so share the sum.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;
            if (className != null)
            {
                result += className.GetHashCode();
            }
            if (type != null)
            {
                result += type.GetHashCode();
            }
            return result + (int)Category;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj is StyleIdentifier == false)
            {
                return false;
            }
            StyleIdentifier other = (StyleIdentifier)obj;
            // Class names compare by string value; a null name matches only another null name.
            if (other.ClassName != className || other.Category != Category)
            {
                return false;
            }
            // Types match when both are null or when the other's type equals this one.
            if (type == null)
            {
                if (other.type != null)
                {
                    return false;                    
                }
            }
            else if (other.type.Equals(this.type) == false)
            {
                return false;
            }
            return true;
        }

        public string GetDefaultStyleName()
        {
            // A type gives its DefaultName plus "Style", so "Class" would give "ClassStyle"; with
            // no type and no class name, a category other than None gives its enum name plus
            // "Style".
            if (type != null)
            {
                return this.Type.DefaultName + "Style";
            }
            else if (className == null && Category != ElementCategory.None)
            {
                return Category + "Style";
            }
            else
            {
                return className;
            }
        }

        public override string ToString()
        {
            // Types and categories are shown in brackets so they read differently from plain class
            // names.
            if (type != null)
            {
                return "[ " + this.Type.ToString() + " ]";
            }
            else if (className == null && Category != ElementCategory.None)
            {
                return "[ " + Category + " ]";
            }
            else
            {
                return className;
            }
        }
    }
}
