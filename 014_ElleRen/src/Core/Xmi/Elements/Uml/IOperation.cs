namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Operation as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IOperation : IBehavioralFeature, ITemplateableElement, IParameterableElement
{
	IConstraint BodyCondition { get; set; }
	IClass Class { get; set; }
	IDataType Datatype { get; set; }
	IInterface Interface { get; set; }
	bool IsOrdered { get; set; }
	bool IsQuery { get; set; }
	bool IsUnique { get; set; }
	int Lower { get; set; }
	List<IConstraint> Postcondition { get; set; }
	List<IConstraint> Precondition { get; set; }
	List<IOperation> RedefinedOperation { get; set; }
	new IOperationTemplateParameter TemplateParameter { get; set; }
	IType Type { get; set; }
	int? Upper { get; set; }
}
