namespace ElleRen.Core.Projecting.Types;

/// <summary>
/// A parameter that a type set offers for its types: a flag (nullable, pointer ...), or a value
/// such as a length, written into the type's code as Code says (e.g. "?" or "({0})").
/// </summary>
public class TypeParameter
{
    public string Uid { get; set; }
    public string Name { get; set; }
    public TypeParameterKind Kind { get; set; }
    public TypeParameterMeaning Meaning { get; set; }
    public string Code { get; set; }
    public string Description { get; set; }

    public override string ToString() => Name;
}
