namespace ElleRen.Core.DiagramItems.SysML2.Interfaces;

/// <summary>
/// A SysML v2 action usage: the container that action flows may sit in.
/// </summary>
public interface ISysMLActionUsage : ISysMLUsage
{
}
