/*
 * Keeps a process-wide registry of named line cap styles: each constructor call adds the new
 * instance to a static dictionary under its name, and Parse and AllStyles read from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.Projecting
{
    [Serializable]
    public class CustomCapStyle
    {
        /// <summary>
        /// Must be declared before Arrow, because static initializers run in text order and Arrow's
        /// constructor adds itself here.
        /// </summary>
        static Dictionary<string, CustomCapStyle> allStyles = new Dictionary<string, CustomCapStyle>();

        /// <summary>
        /// Gets a list of all registered cap styles.
        /// </summary>
        public static List<CustomCapStyle> AllStyles
        {
            get
            {
                return allStyles.Values.ToList();
            }
        }

        private string name;

        private GraphicsPath path;

        /// <summary>
        /// Registered under the name "Solid" with a null path, so Parse("Solid") returns this
        /// instance and no other cap style can take that name.
        /// </summary>
        public static readonly CustomCapStyle Arrow = new CustomCapStyle("Solid", null);

        /// <summary>
        /// Gets the name of the cap style.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Gets the path that makes up the custom cap border.
        /// </summary>
        public GraphicsPath Path
        {
            get
            {
                return path;
            }
        }

        public CustomCapStyle(string name, GraphicsPath path)
        {
            this.name = name;
            this.path = path;
            if (!allStyles.ContainsKey(name))
                allStyles.Add(name, this);
            else
                throw new Exception("Cap style " + name + " already exists.");
        }

        /// <summary>
        /// Null or empty names return null up front, as a null dictionary key would throw; unknown
        /// names also give null.
        /// </summary>
        public static CustomCapStyle Parse(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            if (allStyles.ContainsKey(name))
                return allStyles[name];
            return null;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
