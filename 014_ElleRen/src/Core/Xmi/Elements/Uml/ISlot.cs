namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Slot as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ISlot : IElement
{
	IStructuralFeature DefiningFeature { get; set; }
	IInstanceSpecification OwningInstance { get; set; }
	List<IValueSpecification> Value { get; set; }
}
