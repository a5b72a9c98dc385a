namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Property as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IProperty : IStructuralFeature, IConnectableElement, IDeploymentTarget
{
	AggregationKind Aggregation { get; set; }
	IAssociation Association { get; set; }
	IProperty AssociationEnd { get; set; }
	IClass Class { get; set; }
	IDataType Datatype { get; set; }
	IValueSpecification DefaultValue { get; set; }
	IInterface Interface { get; set; }
	bool IsComposite { get; set; }
	bool IsDerived { get; set; }
	bool IsDerivedUnion { get; set; }
	bool IsID { get; set; }
	IProperty Opposite { get; set; }
	IAssociation OwningAssociation { get; set; }
	List<IProperty> Qualifier { get; set; }
	List<IProperty> RedefinedProperty { get; set; }
	List<IProperty> SubsettedProperty { get; set; }
}
