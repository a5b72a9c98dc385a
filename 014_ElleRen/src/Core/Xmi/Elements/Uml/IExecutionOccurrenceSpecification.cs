namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ExecutionOccurrenceSpecification as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IExecutionOccurrenceSpecification : IOccurrenceSpecification
{
	IExecutionSpecification Execution { get; set; }
}
