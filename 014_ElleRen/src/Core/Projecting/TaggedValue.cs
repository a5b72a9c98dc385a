using System;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// A tagged value of an element or folder: a name (the tag), its kind and its value; the
    /// value's text is what searching and the grids show.
    /// </summary>
    [Serializable]
    public partial class TaggedValue
    {
        public string Name { get; set; }
        public TaggedValueType Type { get; set; } = TaggedValueType.Text;
        public object Value { get; set; }

        public string Text
        {
            get { return Value?.ToString(); }
            set { Value = value; }
        }

        public TaggedValue() { }

        public TaggedValue(string name, string value) : this(name, TaggedValueType.Text, value) { }

        public TaggedValue(string name, TaggedValueType type, object value)
        {
            this.Name = name;
            this.Type = type;
            this.Value = value;
        }

        public TaggedValue Clone()
        {
            return new TaggedValue(Name, Type, Value) { Definition = Definition, IsHidden = IsHidden, MultipleValues = MultipleValues, TypeDefinition = TypeDefinition };
        }

        public override string ToString()
        {
            return Name + " = " + Text;
        }
    }
}
