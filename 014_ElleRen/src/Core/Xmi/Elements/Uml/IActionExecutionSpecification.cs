namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Defines an execution specification that points to one action.
/// </summary>
public interface IActionExecutionSpecification : IExecutionSpecification
{
	IAction Action { get; set; }
}
