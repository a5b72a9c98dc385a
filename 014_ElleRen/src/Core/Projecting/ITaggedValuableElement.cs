/*
 * Extends tagged value holding to elements that also show tagged values as diagram fields. It adds
 * overloads that take fields instead of tagged values.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElleRen.Core.Projecting;

public interface ITaggedValuableElement : ITaggedValuable
{
    ReadOnlyCollection<ElleRen.Core.DiagramItems.Fields.TaggedValueField> TaggedValueFields { get; }
    /// <summary>
    /// Read-only name of the element's kind.
    /// </summary>
    string TypeName { get; }

    void AddTaggedValue(ElleRen.Core.DiagramItems.Fields.TaggedValueField taggedValue);
    void AddTaggedValues(IEnumerable<ElleRen.Core.DiagramItems.Fields.TaggedValueField> taggedValues);
    void SetTaggedValueFields(IEnumerable<ElleRen.Core.DiagramItems.Fields.TaggedValueField> taggedValues);
    void RemoveTaggedValue(ElleRen.Core.DiagramItems.Fields.TaggedValueField taggedValue);
    /// <summary>
    /// Tests membership of a plain tagged value rather than a field.
    /// </summary>
    bool ContainsTaggedValue(TaggedValue taggedValue);
}
