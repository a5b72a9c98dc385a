using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.DataFlow;

/// <summary>
/// An element of a data-flow diagram that data flows connect: process, external entity, data
/// store, gate.
/// </summary>
public interface IDfdEntity : IModelElement
{
}
