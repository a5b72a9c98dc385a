/*
 * Turns a visibility keyword read from the project file into a VisibilityModifier.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ProjectXml
{
    public partial class SimXmlReader
    {
        /// <summary>
        /// Reads "public", "package", "protected" or "private"; anything else is Private.
        /// </summary>
        public static VisibilityModifier GetVisibility(string value)
        {
            switch (value)
            {
                case "public":
                    return VisibilityModifier.Public;
                case "package":
                    return VisibilityModifier.Package;
                case "protected":
                    return VisibilityModifier.Protected;
                // The match is exact and case-sensitive, so null, an empty string or "Public" all
                // land here and are read as Private.
                default:
                    return VisibilityModifier.Private;
            }
        }
    }
}
