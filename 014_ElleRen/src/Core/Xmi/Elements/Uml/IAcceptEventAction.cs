namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Defines an action with an unmarshall flag, result output pins and a list of triggers.
/// </summary>
public interface IAcceptEventAction : IAction
{
	bool IsUnmarshall { get; set; }
	List<IOutputPin> Result { get; set; }
	List<ITrigger> Trigger { get; set; }
}
