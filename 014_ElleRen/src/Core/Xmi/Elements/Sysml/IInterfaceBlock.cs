namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// SysML interface block: a block that types ports.
/// </summary>
public interface IInterfaceBlock : IBlock
{
}
