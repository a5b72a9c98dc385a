/*
 * Declares a SysML definition with abstract and variation flags, a CreateUsageElement method
 * returning an ISysMLUsage, and alias-based name-compartment text.
 */
namespace ElleRen.Core.DiagramItems.SysML2.Interfaces;

public interface ISysMLDefinition: ISysMLElement
{
	#region Public Properties

	bool IsAbstract { get; set; }

	bool IsVariation { get; set; }

	#endregion Public Properties

	#region Public Methods

	ISysMLUsage CreateUsageElement();

	string GetNameCompartmentDefinition(string alias);

	#endregion Public Methods
}
