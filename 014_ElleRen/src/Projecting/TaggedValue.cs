using System;

namespace ElleRen.Projecting
{
    /// <summary>
    /// A tagged value starts out as TextValue unless the constructor is given another type.
    /// </summary>
    public enum TaggedValueType { TextValue, EntityId, Boolean, Numeric }
    /// <summary>
    /// Represents a tagged value.
    /// </summary>
    public class TaggedValue
    {
        private string name;
        /// <summary>
        /// Gets and sets the name of the tagged value.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// This default is always overwritten by the constructor, which is the only constructor
        /// shown.
        /// </summary>
        private TaggedValueType type = TaggedValueType.TextValue;
        /// <summary>
        /// Gets and sets the type of the tagged value.
        /// </summary>
        public TaggedValueType Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// The value is kept as a string whatever the Type says, so a Boolean or Numeric value has
        /// to be parsed by whoever reads it.
        /// </summary>
        private string value;
        /// <summary>
        /// Gets and sets the value of the tagged value.
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
        /// <summary>
        /// Initializes a new object of the TaggedValue class.
        /// </summary>
        public TaggedValue(string name, TaggedValueType type, string value)
        {
            this.name = name;
            this.type = type;
            this.value = value;
        }
    }
}
