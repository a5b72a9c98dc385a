namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Defines an input pin that adds a FromAction reference to an action.
/// </summary>
public interface IActionInputPin : IInputPin
{
	IAction FromAction { get; set; }
}
