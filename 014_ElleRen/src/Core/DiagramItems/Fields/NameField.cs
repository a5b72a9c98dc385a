using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>
    /// The name of an element shown as a field of its own among the element's fields; the
    /// element's name field (GetNameField) and the style sidebar tell it from the other fields.
    /// </summary>
    public class NameField : BaseField
    {
        public NameField(ModelElementBase ownerElement)
        {
            Uid = NewUid("n");
            OwnerElement = ownerElement;
            Name = ownerElement?.Model?.Name;
        }

        public override string TypeName => "name-field";
    }
}
