/*
 * Shows one tagged value as a field line; the name reads and writes through to the wrapped tagged
 * value.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>The line "{name = value}" that shows one tagged value of an element.</summary>
    public class TaggedValueField : BaseField
    {
        public TaggedValueField(IIdentifiableProjectItem owner, TaggedValue taggedValue)
        {
            Uid = NewUid("t");
            Owner = owner;
            TaggedValue = taggedValue;
        }

        public override string TypeName => "tagged-value-field";

        public TaggedValue TaggedValue { get; }

        public override string Name
        {
            get { return TaggedValue?.Name; }
            // With no tagged value, the new name is dropped.
            set { if (TaggedValue != null) TaggedValue.Name = value; }
        }

        public string Value => TaggedValue?.Text;

        public override string ToString()
        {
            // A missing name or value shows as nothing, for example "{ = }".
            return "{" + Name + " = " + Value + "}";
        }
    }
}
