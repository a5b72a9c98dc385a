namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ForkNode as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IForkNode : IControlNode
{
}
