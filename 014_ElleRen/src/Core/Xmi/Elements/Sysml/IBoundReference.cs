using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines an end-path multiplicity that adds a binding path of properties and a bound connector
/// end.
/// </summary>
public interface IBoundReference : IEndPathMultiplicity
{
	List<IProperty> BindingPath { get; set; }
	IConnectorEnd BoundEnd { get; set; }
}
