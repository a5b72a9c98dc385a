using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines an abstract requirement that is also based on a UML class.
/// </summary>
public interface IRequirement : IAbstractRequirement
{
	IClass Base_Class { get; set; }
}
