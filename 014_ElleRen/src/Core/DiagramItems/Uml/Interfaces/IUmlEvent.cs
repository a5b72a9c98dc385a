using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Something that can happen and that a trigger waits for: a call, a signal, a time, a change.
/// </summary>
public interface IUmlEvent : IIdentifiable
{
}
