namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// SysML derivation of a requirement from another.
/// </summary>
public interface IDeriveReqt : ITrace
{
}
