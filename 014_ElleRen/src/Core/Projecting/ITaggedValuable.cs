/*
 * Change-trackable, named project item with a list of tagged values. The list is read through a
 * read-only collection and changed by adding, inserting, setting, removing or clearing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElleRen.Core.ChangeTracking;
using GarreTix.Common.Extensions;

namespace ElleRen.Core.Projecting;

public interface ITaggedValuable : IChangeTrackable, IIdentifiableProjectItem, INamedItem
{
    ReadOnlyCollection<TaggedValue> TaggedValues { get; }

    void AddTaggedValue(TaggedValue taggedValue);
    void InsertTaggedValue(int index, TaggedValue taggedValue);
    void AddTaggedValues(IEnumerable<TaggedValue> taggedValues);
    void SetTaggedValues(IEnumerable<TaggedValue> taggedValues);
    void RemoveTaggedValue(TaggedValue taggedValue);
    void ClearTaggedValues();
    /// <summary>
    /// Text and presence lookups go by tag name.
    /// </summary>
    string GetTaggedValueText(string tag);
    bool HasTaggedValue(string tag);
}
