/*
 * Lists the two kinds of timing lifeline, Value (0) and State (1).
 */
namespace ElleRen.Core.DiagramItems.Uml.Timing;

public enum TimingLifelineType
{
	Value,
	State
}
