/*
 * Tagged value editor holding the definition and the value as an object. It reports whether it is
 * a large editor and its type definition, and raises ContentChanged.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.TaggedValues;

namespace ElleRen.Dialogs.Lists.TaggedValues
{
    interface ITaggedValueEditor
    {
        TaggedValue Definition { get; set; }
        object Value { get; set; }
        bool IsLargeEditor { get; }
        AddionalTypeDefinition TypeDefinition { get; }

        event ContentChangedEventHandler ContentChanged;
    }
}
