using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a stakeholder over a base classifier, with concerns held both as strings and as
/// comments.
/// </summary>
public interface IStakeholder : IXmiElement
{
	IClassifier Base_Classifier { get; set; }	
	List<string> Concern { get; set; }
	List<IComment> ConcernList { get; set; }
}
