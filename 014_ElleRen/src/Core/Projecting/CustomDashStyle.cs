/*
 * Defines a registry of named dash styles, each pairing a GDI+ DashStyle with an optional custom
 * pattern and a flag for whether it appears in the style menu. Every instance adds itself to a
 * static dictionary on construction, so the static fields below are both presets and registry
 * entries. Parse maps a stored name back to the shared instance and ApplyToPen copies a style onto
 * a Pen. Equals and GetHashCode compare by name, style and pattern contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace ElleRen.Core.Projecting
{
    [Serializable]
    public class CustomDashStyle
    {
        /// <summary>
        /// Declared ahead of the presets: static initializers run top to bottom, and each preset's
        /// constructor writes into this dictionary.
        /// </summary>
        static Dictionary<string, CustomDashStyle> customDashStyles = new Dictionary<string, CustomDashStyle>();

        public static readonly CustomDashStyle Solid = new CustomDashStyle("Solid", DashStyle.Solid);
        /// <summary>
        /// Pattern entries alternate dash and gap lengths, which GDI+ scales by pen width; {1, 2}
        /// on a 3-pixel pen draws 3 on, 6 off.
        /// </summary>
        public static readonly CustomDashStyle Dot = new CustomDashStyle("Dot", DashStyle.Custom, new float[] { 1, 2 });
        public static readonly CustomDashStyle Dash = new CustomDashStyle("Dash", DashStyle.Custom, new float[] { 4, 2 });
        public static readonly CustomDashStyle DashLongSpace = new CustomDashStyle("DashLongSpace", DashStyle.Custom, new float[] { 4, 4 });

        /// <summary>
        /// Do not show this dash style in line styles list.
        /// </summary>
        public static readonly CustomDashStyle Any = new CustomDashStyle("Any", DashStyle.Solid, false);


        public static readonly CustomDashStyle DashDot = new CustomDashStyle("DashDot", DashStyle.Custom, new float[] { 4, 2, 1, 2 });
        public static readonly CustomDashStyle DashDotDot = new CustomDashStyle("DashDotDot", DashStyle.Custom, new float[] { 4, 2, 1, 2, 1, 2 });
        public static readonly CustomDashStyle MediumDash = new CustomDashStyle("MediumDash", DashStyle.Custom, new float[] { 6, 2 });
        public static readonly CustomDashStyle LongDash = new CustomDashStyle("LongDash", DashStyle.Custom, new float[] { 10, 3 });
        public static readonly CustomDashStyle VeryLongDash = new CustomDashStyle("VeryLongDash", DashStyle.Custom, new float[] { 20, 4 });

        /// <summary>
        /// Lower-case names are separate keys from the capitalised ones, since the default string
        /// comparer is case-sensitive; these map to built-in DashStyle values with no pattern and
        /// stay out of the menu.
        /// </summary>
        public static readonly CustomDashStyle OldSolid = new CustomDashStyle("solid", DashStyle.Solid, false);
        public static readonly CustomDashStyle OldDot = new CustomDashStyle("dot", DashStyle.Dot, false);
        public static readonly CustomDashStyle OldDashDotDot = new CustomDashStyle("dash-dot-dot", DashStyle.DashDotDot, false);
        public static readonly CustomDashStyle OldDashDot = new CustomDashStyle("dash-dot", DashStyle.DashDot, false);
        public static readonly CustomDashStyle OldDash = new CustomDashStyle("dash", DashStyle.Dash, false);

        private string name;
        private float[] pattern;
        private DashStyle style;
        private bool showInMenu;

        public string Name
        {
            get
            {
                return name;
            }
        }

        public float[] Pattern
        {
            get
            {
                return pattern;
            }
        }

        /// <summary>
        /// The setter changes the shared registered instance, so every user that parsed this name
        /// sees the new style.
        /// </summary>
        public DashStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        public bool ShowInMenu
        {
            get
            {
                return showInMenu;
            }
        }

        public CustomDashStyle(string name, DashStyle style) : this(name, style, null, true) { }

        public CustomDashStyle(string name, DashStyle style, bool showInMenu) : this(name, style, null, showInMenu) { }

        public CustomDashStyle(string name, DashStyle style, float[] pattern, bool showInMenu = true)
        {
            this.name = name;
            this.style = style;
            this.pattern = pattern;
            this.showInMenu = showInMenu;
            // Registration happens in the constructor, so creating a second style with an existing
            // name throws.
            if (!customDashStyles.ContainsKey(name))
                customDashStyles.Add(name, this);
            else
                throw new Exception("Dash style " + name + " already exists.");
        }

        /// <summary>
        /// Style is set before the pattern because assigning DashPattern in GDI+ switches the pen
        /// to DashStyle.Custom; built-in styles, whose pattern is null, keep their own dashes.
        /// </summary>
        public void ApplyToPen(Pen pen)
        {
            pen.DashStyle = style;
            if (pattern != null)
                pen.DashPattern = pattern;
        }

        public static CustomDashStyle Parse(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            if (customDashStyles.ContainsKey(name))
                return customDashStyles[name];
            return null;
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Filters on showInMenu, so Any and the lower-case styles are left out.
        /// </summary>
        public static CustomDashStyle[] GetStylesForMenu()
        {
            return customDashStyles.Where(x => x.Value.showInMenu).Select(x => x.Value).ToArray();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;
            CustomDashStyle s = (CustomDashStyle)obj;
            if (name != s.name)
                return false;
            if (style != s.style)
                return false;
            // A null pattern equals only another null pattern; two non-null patterns must match
            // element by element.
            if (pattern == null && s.pattern != null)
                return false;
            if (pattern != null && s.pattern == null)
                return false;
            if (pattern != null && s.pattern != null && !pattern.SequenceEqual(s.pattern))
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Sums the parts, so instances equal under Equals get equal hashes; {4, 2} and {2, 4}
            // give the same sum, which is an allowed collision.
            int hashCode = name.GetHashCode();
            hashCode += style.GetHashCode();
            if (pattern != null)
            {
                foreach (float patternPart in pattern)
                {
                    hashCode += patternPart.GetHashCode();
                }
            }
            return hashCode;
        }
    }
}
