using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Holds a base property with an integer lower bound and a nullable upper bound.
/// </summary>
public interface IEndPathMultiplicity : IXmiElement
{
	IProperty Base_Property { get; set; }
	int Lower { get; set; }
	int? Upper { get; set; }
}
