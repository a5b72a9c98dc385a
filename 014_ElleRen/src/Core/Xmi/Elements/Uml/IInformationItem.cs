namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML InformationItem as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInformationItem : IClassifier
{
	List<IClassifier> Represented { get; set; }
}
