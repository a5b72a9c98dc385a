namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ProtocolTransition as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IProtocolTransition : ITransition
{
	IConstraint PostCondition { get; set; }
	IConstraint PreCondition { get; set; }
	List<IOperation> Referred { get; set; }
}
