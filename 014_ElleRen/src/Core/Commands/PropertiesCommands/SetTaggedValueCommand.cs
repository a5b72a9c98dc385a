using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets one tagged value of an element: the tagged value of the name is replaced in its place,
    /// or added at the end when the element has none of that name.
    /// </summary>
    public class SetTaggedValueCommand : SetTaggedValuesCommand
    {
        public SetTaggedValueCommand(ITaggedValuable element, string name, object value, TaggedValueType type)
            : base(element, WithValue(element, new TaggedValue(name, type, value)))
        {
        }

        private static List<TaggedValue> WithValue(ITaggedValuable element, TaggedValue taggedValue)
        {
            List<TaggedValue> values = element.TaggedValues?.ToList() ?? new List<TaggedValue>();
            int index = values.FindIndex(x => x.Name == taggedValue.Name);
            if (index < 0)
                values.Add(taggedValue);
            else
                values[index] = taggedValue;
            return values;
        }
    }
}
