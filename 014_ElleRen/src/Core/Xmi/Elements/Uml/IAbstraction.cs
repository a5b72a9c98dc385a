namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Defines a dependency that adds a mapping given as an opaque expression.
/// </summary>
public interface IAbstraction : IDependency
{
	IOpaqueExpression Mapping { get; set; }
}
