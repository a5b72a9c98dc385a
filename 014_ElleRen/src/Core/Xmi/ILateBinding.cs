using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Xmi;

/// <summary>
/// Holds a ReferenceId and a Bind method that receives the full lists of model elements and fields.
/// </summary>
public interface ILateBinding
{
	string ReferenceId { get; set; }		
	
	void Bind(List<IModelElement> allElements, List<BaseField> allFields);
}
