namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// SysML continuous rate of a flow.
/// </summary>
public interface IContinuous : IRate
{
}
