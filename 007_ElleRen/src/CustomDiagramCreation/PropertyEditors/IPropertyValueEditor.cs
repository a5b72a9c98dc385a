using ElleRen.Core.CustomDiagramming;

namespace ElleRen.CustomDiagramCreation.PropertyEditors
{
    /// <summary>
    /// Editor for the value of one property of a custom diagram element. IsLargeEditor tells
    /// callers whether it needs more room.
    /// </summary>
    public interface IPropertyValueEditor
    {
        PropertyDefinition Definition { get; set; }
        object Value { get; set; }
        bool IsLargeEditor { get; }
        AddionalPropertyTypeDefinition TypeDefinition { get; }

        event ContentChangedEventHandler ContentChanged;
    }
}
