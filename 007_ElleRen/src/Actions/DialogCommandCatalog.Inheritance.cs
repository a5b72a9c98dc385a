using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.Switching.DiagramParts;

namespace ElleRen.Actions;

/// <summary>
/// The ribbon's diagram-wide switches of the parts that a class takes from other elements: the
/// names of its super classes, the fields it inherits and the attributes its associations give it,
/// each registered under the name of its action in UIActionCatalog. An element that sets the part
/// itself (ToggleSuperElementsNames, ToggleInheritedFields, ToggleAssociationAttributes) keeps it.
/// </summary>
public partial class DialogCommandCatalog
{
    public static readonly CommandDefinition ToggleSuperElementsNamesInDiagram = OnDiagram(nameof(ToggleSuperElementsNamesInDiagram), d => new SuperElementsNamesDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleInheritedFieldsInDiagram = OnDiagram(nameof(ToggleInheritedFieldsInDiagram), d => new InheritedFieldsDiagramSwitchCommand(d));
    public static readonly CommandDefinition ToggleAssociationAttributesInDiagram = OnDiagram(nameof(ToggleAssociationAttributesInDiagram), d => new AssociationAttributesDiagramSwitchCommand(d));
}
