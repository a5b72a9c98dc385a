namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Stereotype as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IStereotype : IClass
{
	List<IImage> Icon { get; set; }
	IProfile Profile { get; set; }
}
