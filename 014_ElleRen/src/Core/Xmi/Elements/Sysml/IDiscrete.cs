namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// SysML discrete rate of a flow.
/// </summary>
public interface IDiscrete : IRate
{
}
