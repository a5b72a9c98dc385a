/*
 * Uncertainty in steps of 25, from None at 0 to Complete at 100.
 */
namespace ElleRen.Core.DiagramItems.TimeEstimation;

public enum UncertaintyLevel
{
	None = 0,
	Low = 25,
	Medium = 50,
	High = 75,
	Complete = 100
}
