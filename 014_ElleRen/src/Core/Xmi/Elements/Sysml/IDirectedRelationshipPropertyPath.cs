using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Holds a base directed relationship and, for both source and target, a classifier context and a
/// property path list.
/// </summary>
public interface IDirectedRelationshipPropertyPath : IXmiElement
{
	IDirectedRelationship Base_DirectedRelationship { get; set; }
	IClassifier SourceContext { get; set; }
	List<IProperty> SourcePropertyPath { get; set; }
	IClassifier TargetContext { get; set; }
	List<IProperty> TargetPropertyPath { get; set; }
}
