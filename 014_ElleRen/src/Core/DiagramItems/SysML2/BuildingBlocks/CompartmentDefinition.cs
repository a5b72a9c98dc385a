using System.Text.RegularExpressions;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// A compartment of a SysML v2 node as its header names it ("attributes", "perform actions" ...).
/// </summary>
public class CompartmentDefinition
{
    /// <summary>
    /// The compartment of the actions that a part performs, which holds its action flow.
    /// </summary>
    public static readonly CompartmentDefinition PerformActionsCompartment = new("perform actions");

    public CompartmentDefinition(string name)
    {
        Name = name;
    }

    public string Name { get; }

    /// <summary>
    /// The compartment of the fields of a kind: the kind's words in lower case
    /// (VariantElementUsages gives "variant element usages").
    /// </summary>
    public static CompartmentDefinition For(BuildingBlocks.SysMLCompartmentKind kind)
    {
        return new CompartmentDefinition(Regex.Replace(kind.ToString(), "(?<=[a-z])(?=[A-Z])", " ").ToLowerInvariant());
    }
}
