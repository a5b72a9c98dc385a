namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Association as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IAssociation : IRelationship, IClassifier
{
	List<IType> EndType { get; set; }
	bool IsDerived { get; set; }
	List<IProperty> MemberEnd { get; set; }
	List<IProperty> NavigableOwnedEnd { get; set; }
	List<IProperty> OwnedEnd { get; set; }
}
