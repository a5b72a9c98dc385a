using ElleRen.Core.Projecting.TaggedValues;

namespace ElleRen.Core.Projecting
{
    public partial class TaggedValue
    {
        /// <summary>The default tagged value that this one was made from; null for one the user added.</summary>
        public DefaultTaggedValue Definition { get; set; }

        /// <summary>Not shown among the element's tagged values (a mark that the program itself keeps).</summary>
        public bool IsHidden { get; set; }

        /// <summary>The value is a list of values.</summary>
        public bool MultipleValues { get; set; }

        /// <summary>The items of an enumeration type.</summary>
        public AddionalTypeDefinition TypeDefinition { get; set; }
    }
}
