namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Feature as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IFeature : IRedefinableElement
{
	IClassifier FeaturingClassifier { get; set; }
	bool IsStatic { get; set; }
}
