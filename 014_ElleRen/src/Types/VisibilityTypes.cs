/*
 * A static registry of visibility kinds, each with a name, a symbol and a number. The five
 * predefined instances are fields only, and both lookups search just the list filled by
 * AddNewType. Until matching types are registered, lookups fall back to Private. Searches run in
 * registration order, so the first match wins on duplicate symbols or names.
 */
using System.Collections.Generic;
using System.Linq;

using ElleRen.Classes;

namespace ElleRen.Types
{
    public static class VisibilityTypes
    {
        /// <summary>
        /// A single list shared by every caller for the life of the process. Registering a type
        /// twice stores it twice.
        /// </summary>
        private static List<VisibilityType> visibilityTypes = new List<VisibilityType>();

        /// <summary>
        /// Undefined has an empty symbol, so ParseVisibility skips it even once it is registered.
        /// </summary>
        public static readonly VisibilityType Undefined = new VisibilityType("undefined", "", 0);
        public static readonly VisibilityType Public = new VisibilityType("public", "+", 1);
        public static readonly VisibilityType Package = new VisibilityType("package", "~", 2);
        public static readonly VisibilityType Protected = new VisibilityType("protected", "#", 3);
        public static readonly VisibilityType Private = new VisibilityType("private", "-", 4);


        /// <summary>
        /// ToArray returns a new array, so callers cannot change the registry through it.
        /// </summary>
        public static VisibilityType[] GetVisibilityTypes()
        {
            return visibilityTypes.ToArray();
        }
        public static void AddNewType(VisibilityType type)
        {
            visibilityTypes.Add(type);
        }

        public static string[] GetVisibilityTypeNames()
        {
            return visibilityTypes.Select(x => x.Name).ToArray();
        }

        /// <summary>
        /// Compares only the first character of each symbol. With Public registered, '+' returns
        /// Public, and any unmatched character returns Private.
        /// </summary>
        public static VisibilityType ParseVisibility(char symbol)
        {
            foreach (VisibilityType type in visibilityTypes)
            {
                if (type.Symbol.Length > 0 && type.Symbol[0] == symbol)
                {
                    return type;
                }
            }
            return VisibilityTypes.Private;
        }
        /// <summary>
        /// Plain case-sensitive equality, so "Public" does not match a type named "public" and
        /// falls back to Private.
        /// </summary>
        public static VisibilityType ParseVisibilityByName(string name)
        {
            foreach (VisibilityType type in visibilityTypes)
            {
                if (type.Name == name)
                {
                    return type;
                }
            }
            return VisibilityTypes.Private;
        }
    }
}
