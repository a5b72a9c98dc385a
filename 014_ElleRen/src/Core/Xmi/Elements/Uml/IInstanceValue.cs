namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML InstanceValue as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInstanceValue : IValueSpecification
{
	IInstanceSpecification Instance { get; set; }
}
