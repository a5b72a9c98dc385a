namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML CombinedFragment as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ICombinedFragment : IInteractionFragment
{
	List<IGate> CfragmentGate { get; set; }
	InteractionOperatorKind InteractionOperator { get; set; }
	List<IInteractionOperand> Operand { get; set; }
}
