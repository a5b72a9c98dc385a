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

        /// <summary>A tagged value that refers to a model element (a constructor parameter's attribute, say).</summary>
        public TaggedValue(string name, IModelElement reference) : this(name, TaggedValueType.Reference, reference) { }

        public TaggedValue(string name, TaggedValueType type, object value)
        {
            this.Name = name;
            this.Type = type;
            this.Value = value;
        }

        /// <summary>A copy of the other tagged value: its name, kind, value (a reference stays the same element) and definition.</summary>
        public TaggedValue(TaggedValue other) : this(other.Name, other.Type, other.Value)
        {
            Definition = other.Definition;
            IsHidden = other.IsHidden;
            MultipleValues = other.MultipleValues;
            TypeDefinition = other.TypeDefinition;
        }

        public TaggedValue Clone()
        {
            return new TaggedValue(this);
        }

        public override string ToString()
        {
            return Name + " = " + Text;
        }
    }
}
