namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Defines an accept event action that adds a return-information output pin.
/// </summary>
public interface IAcceptCallAction : IAcceptEventAction
{
	IOutputPin ReturnInformation { get; set; }	
}
