using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines an invocation action that extends the element property path with a list of nested ports.
/// </summary>
public interface IInvocationOnNestedPortAction : IXmiElement, IElementPropertyPath
{
	IInvocationAction Base_InvocationAction { get; set; }
	List<IPort> OnNestedPort { get; set; }
}
