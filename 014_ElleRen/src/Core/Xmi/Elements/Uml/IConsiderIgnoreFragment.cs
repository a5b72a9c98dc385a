namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ConsiderIgnoreFragment as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IConsiderIgnoreFragment : ICombinedFragment
{
	List<INamedElement> Message { get; set; }
}
