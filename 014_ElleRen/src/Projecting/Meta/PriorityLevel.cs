/*
 * Five priority steps centred on Normal at zero, from -2 to 2.
 */
namespace ElleRen.Projecting.Meta
{
	public enum PriorityLevel
	{
		Lowest = -2, Low = -1, Normal = 0, High = 1, Highest = 2
	}
}
