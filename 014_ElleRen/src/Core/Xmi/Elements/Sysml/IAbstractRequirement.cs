/*
 * Defines a SysML abstract requirement over a UML named element. It holds the requirement text and
 * id, plus derive, master, refine, satisfy, trace and verify links to other elements or
 * requirements.
 */
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

public interface IAbstractRequirement : IXmiElement
{
	INamedElement Base_NamedElement { get; set; }
	List<IAbstractRequirement> Derived { get; set; }
	List<IAbstractRequirement> DerivedFrom { get; set; }
	List<IAbstractRequirement> Master { get; set; }
	List<INamedElement> RefinedBy { get; set; }
	List<INamedElement> SatisfiedBy { get; set; }
	string Text { get; set; }
	List<INamedElement> TracedTo { get; set; }
	List<INamedElement> VerifiedBy { get; set; }
	string ReqId { get; set; }
}
