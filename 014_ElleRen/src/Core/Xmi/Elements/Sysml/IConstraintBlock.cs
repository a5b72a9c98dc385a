namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// SysML constraint block: a block that holds constraints and their parameters.
/// </summary>
public interface IConstraintBlock : IBlock
{
}
