using System.Linq;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The kind of a diagram to create: the diagram class, and either the class of its subtype
    /// (made from the project and handed to the diagram's constructor) or the name of a custom
    /// subtype. Equal kinds are equal values, so they can key the counts of created diagrams.
    /// </summary>
    public class DiagramType
    {
        public DiagramType(Type mainType)
            : this(mainType, (Type)null)
        {
        }

        public DiagramType(Type mainType, Type subType)
        {
            MainType = mainType;
            SubType = subType;
        }

        public DiagramType(Type mainType, string customSubType)
        {
            MainType = mainType;
            CustomSubType = string.IsNullOrEmpty(customSubType) ? null : customSubType;
        }

        /// <summary>A kind by its classes' full names (as written by ToString); a name that no loaded class has gives null.</summary>
        public DiagramType(string mainTypeName, string subTypeName)
            : this(FindType(mainTypeName), FindType(subTypeName))
        {
        }

        public static DiagramType CreateWithCustomSubType(string mainTypeName, string customSubType)
        {
            return new DiagramType(FindType(mainTypeName), customSubType);
        }

        public Type MainType { get; }

        public Type SubType { get; }

        public string CustomSubType { get; }

        public bool HasAnySubType()
        {
            return SubType != null || CustomSubType != null;
        }

        private static Type FindType(string fullName)
        {
            if (string.IsNullOrEmpty(fullName)) return null;
            return AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetType(fullName, false)).FirstOrDefault(x => x != null);
        }

        public override bool Equals(object obj)
        {
            return obj is DiagramType other && other.MainType == MainType && other.SubType == SubType && other.CustomSubType == CustomSubType;
        }

        public override int GetHashCode()
        {
            return (MainType?.GetHashCode() ?? 0) ^ (SubType?.GetHashCode() ?? 0) ^ (CustomSubType?.GetHashCode() ?? 0);
        }
    }
}
