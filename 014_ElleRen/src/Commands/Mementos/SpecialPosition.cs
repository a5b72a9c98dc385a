/*
 * Numbers five label positions from 1: start and end multiplicity, start and end role, and name.
 */
namespace ElleRen.Commands.Mementos
{
	public enum SpecialPosition
	{
		StartMultiplicity = 1, EndMultiplicity = 2, StartRole = 3, EndRole = 4, Name = 5
	}
}
