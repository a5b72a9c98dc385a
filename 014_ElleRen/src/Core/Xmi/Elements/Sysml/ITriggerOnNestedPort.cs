using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a trigger on a nested port as a base trigger plus a list of nested ports.
/// </summary>
public interface ITriggerOnNestedPort : IXmiElement, IElementPropertyPath
{
	ITrigger Base_Trigger { get; set; }
	List<IPort> OnNestedPort { get; set; }
}
