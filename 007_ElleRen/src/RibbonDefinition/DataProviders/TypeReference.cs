using ElleRen.Core.Projecting.Types;

namespace ElleRen.RibbonDefinition.DataProviders;

/// <summary>
/// The type that a ribbon or menu item of the type lists stands for.
/// </summary>
public class TypeReference
{
    public TypeReference(UmlType type)
    {
        Type = type;
    }

    public UmlType Type { get; }
}
