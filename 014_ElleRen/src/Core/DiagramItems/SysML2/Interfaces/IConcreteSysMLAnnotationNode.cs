using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2.Interfaces;

/// <summary>
/// Diagram element of a SysML v2 annotation node (comment, documentation, textual representation).
/// </summary>
public interface IConcreteSysMLAnnotationNode : IConcreteDiagramElement
{
}
