namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML GeneralizationSet as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IGeneralizationSet : IPackageableElement
{
	List<IGeneralization> Generalization { get; set; }
	bool IsCovering { get; set; }
	bool IsDisjoint { get; set; }
	IClassifier Powertype { get; set; }
}
