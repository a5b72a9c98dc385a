namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ChangeEvent as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IChangeEvent : IEvent
{
	IValueSpecification ChangeExpression { get; set; }
}
