using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2.Interfaces;

/// <summary>
/// A node of a SysML v2 sequence view that messages and successions attach to (lifelines, event
/// occurrences, proxies).
/// </summary>
public interface IConcreteSysMLLifelineNode : IConcreteDiagramElement
{
}
