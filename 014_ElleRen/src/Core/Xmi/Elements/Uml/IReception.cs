namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Reception as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IReception : IBehavioralFeature
{
	ISignal Signal { get; set; }
}
