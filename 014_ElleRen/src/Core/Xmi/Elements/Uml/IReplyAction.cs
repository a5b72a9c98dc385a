namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ReplyAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IReplyAction : IAction
{
	ITrigger ReplyToCall { get; set; }
	List<IInputPin> ReplyValue { get; set; }
	IInputPin ReturnInformation { get; set; }
}
