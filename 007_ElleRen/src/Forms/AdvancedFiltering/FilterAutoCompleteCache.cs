using ElleRen.Core.MetaModel;

namespace ElleRen.Forms.AdvancedFiltering;

/// <summary>
/// The values that the filter definition dialogs offer in a condition's value box: element types,
/// stereotype names, tagged value names and collaboration names. FilterDefinitionForm fills it
/// once per dialog; the project's values stay empty without a project.
/// </summary>
public class FilterAutoCompleteCache
{
    public ElementType[] ElementTypes { get; set; } = new ElementType[0];

    public string[] Stereotypes { get; set; } = new string[0];

    public string[] TaggedValueTags { get; set; } = new string[0];

    public string[] Collaborations { get; set; } = new string[0];
}
