using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a viewpoint over a base class, with a purpose, stakeholders, behaviors as methods, and
/// concern, language and presentation lists. Concerns are held both as strings and as comments.
/// </summary>
public interface IViewpoint : IXmiElement
{
	IClass Base_Class { get; set; }
	List<string> Concern { get; set; }
	List<IComment> ConcernList { get; set; }
	List<string> Language { get; set; }
	List<IBehavior> Method { get; set; }
	List<string> Presentation { get; set; }
	string Purpose { get; set; }
	List<IStakeholder> Stakeholder { get; set; }
}
