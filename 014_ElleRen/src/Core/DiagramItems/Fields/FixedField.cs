using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>
    /// A field that an element kind always has (a requirement's id and text, a viewpoint's
    /// purpose ...): its name, the caption it is shown with and its value, shown as
    /// "caption = value".
    /// </summary>
    public class FixedField : BaseField
    {
        public FixedField(IIdentifiableProjectItem owner, string name, string caption, string value)
        {
            Uid = NewUid("f");
            Name = name;
            Caption = caption;
            Value = value;
            Owner = owner;
        }

        public override string TypeName => "fixed-field";

        public string Caption { get; }

        public string Value { get; set; }

        public override string ToString()
        {
            return Caption + " = " + Value;
        }
    }
}
