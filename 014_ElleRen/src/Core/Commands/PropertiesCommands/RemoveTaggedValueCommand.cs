using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Removes one tagged value from an element.
    /// </summary>
    public class RemoveTaggedValueCommand : SetTaggedValuesCommand
    {
        public RemoveTaggedValueCommand(ITaggedValuable element, TaggedValue taggedValue)
            : base(element, element.TaggedValues.Where(x => x != taggedValue).ToList())
        {
        }
    }
}
