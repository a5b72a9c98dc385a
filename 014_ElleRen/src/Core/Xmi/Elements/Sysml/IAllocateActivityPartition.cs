using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds only a base activity partition to IXmiElement.
/// </summary>
public interface IAllocateActivityPartition : IXmiElement
{
	IActivityPartition Base_ActivityPartition { get; set; }	
}
