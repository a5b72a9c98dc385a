/*
 * Contract for a tagged value editor: Definition and Value are set on it, and ContentChanged
 * reports edits.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.TaggedValues;

namespace ElleRen.Dialogs.Lists.TaggedValues;

/// <summary>
/// Declared without an access modifier, so it is internal to its assembly.
/// </summary>
interface ITaggedValueEditor
{
    TaggedValue Definition { get; set; }
    object Value { get; set; }
    bool IsLargeEditor { get; }
    AddionalTypeDefinition TypeDefinition { get; }

    event ContentChangedEventHandler ContentChanged;
}
