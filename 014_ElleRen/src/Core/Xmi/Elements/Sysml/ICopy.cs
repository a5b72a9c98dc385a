namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// SysML copy relation between requirements.
/// </summary>
public interface ICopy : ITrace
{
}
