/*
 * Keeps a registry of visibility kinds, each with a name and a UML symbol, and looks them up by
 * symbol or by name. Lookups search only the types added through AddNewType, and fall back to
 * Private when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Types
{
    /// <summary>
    /// Class defining types for visibility.
    /// </summary>
    public static class VisibilityTypes
    {
        private static List<VisibilityType> visibilityTypes = new List<VisibilityType>();

        public static readonly VisibilityType Public = new VisibilityType("public", "+");
        public static readonly VisibilityType Protected = new VisibilityType("protected", "#");
        public static readonly VisibilityType Private = new VisibilityType("private", "-");
        public static readonly VisibilityType Package = new VisibilityType("package", "~");

        static public VisibilityType[] GetVisibilityTypes() {
            return visibilityTypes.ToArray();
        }

        static public void AddNewType(VisibilityType type)
        {
            visibilityTypes.Add(type);
        }

        static public string[] GetVisibilityTypeNames()
        {
            return visibilityTypes.Select(x => x.Name).ToArray(); // linq required .NET 3.5 or later
        }
        
        /// <summary>
        /// Compares only the first character of each Symbol and returns the first registered match.
        /// For example, '#' finds a type whose symbol starts with '#'.
        /// </summary>
        static internal VisibilityType ParseVisibility (char symbol) {
			foreach (VisibilityType v in visibilityTypes) {
				if (v.Symbol[0] == symbol) {
					return v;
				}
			}
			return Private;
        }
        
        /// <summary>
        /// Matches names exactly and case-sensitively, and the first registered match wins.
        /// </summary>
        static internal VisibilityType ParseVisibilityByName (string name) {
			foreach (VisibilityType v in visibilityTypes) {
				if (v.Name == name) {
					return v;
				}
			}
			return Private;
        }
    }
}
