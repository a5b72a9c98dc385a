using System;

namespace ElleRen.Core.Projecting.Stereotypes
{
    /// <summary>
    /// A stereotype that elements and fields carry («business», «entity» ...). Stereotypes are
    /// told apart by name alone, whatever its case, so a stereotype made from its name
    /// ((Stereotype)"Requirement") equals the one an element holds («requirement»). A custom stereotype may be defined by a class whose
    /// attributes are the values its instances hold.
    /// </summary>
    [Serializable]
    public partial class Stereotype : IEquatable<Stereotype>
    {
        /// <summary>The stereotype text of an element that has none.</summary>
        public const string EmptyStereotype = "";

        public Stereotype(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public bool Equals(Stereotype other)
        {
            return other is not null && string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Stereotype);
        }

        public override int GetHashCode()
        {
            return Name == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Name);
        }

        public static bool operator ==(Stereotype left, Stereotype right)
        {
            return left is null ? right is null : left.Equals(right);
        }

        public static bool operator !=(Stereotype left, Stereotype right)
        {
            return !(left == right);
        }

        public static implicit operator Stereotype(string name)
        {
            return name == null ? null : new Stereotype(name);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
