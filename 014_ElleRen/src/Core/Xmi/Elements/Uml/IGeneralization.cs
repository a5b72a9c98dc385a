namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Generalization as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IGeneralization : IDirectedRelationship
{
	IClassifier General { get; set; }
	List<IGeneralizationSet> GeneralizationSet { get; set; }
	bool IsSubstitutable { get; set; }
	IClassifier Specific { get; set; }
}
