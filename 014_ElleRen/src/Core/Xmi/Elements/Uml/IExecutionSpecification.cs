namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ExecutionSpecification as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IExecutionSpecification : IInteractionFragment
{
	IOccurrenceSpecification Finish { get; set; }
	IOccurrenceSpecification Start { get; set; }
}
