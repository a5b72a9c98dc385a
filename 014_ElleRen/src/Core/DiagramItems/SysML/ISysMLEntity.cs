using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Marks the model elements of SysML 1 (requirements, properties, test cases, viewpoints ...).
/// </summary>
public interface ISysMLEntity : IModelElement
{
}
