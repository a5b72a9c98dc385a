using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Pairs a base property with a second property held as End.
/// </summary>
public interface IParticipantProperty : IXmiElement
{
	IProperty Base_Property { get; set; }
	IProperty End { get; set; }
}
