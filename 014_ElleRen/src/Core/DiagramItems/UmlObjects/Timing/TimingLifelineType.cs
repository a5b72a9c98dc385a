/*
 * Two kinds of timing lifeline: Value, the zero default, or State.
 */
namespace ElleRen.Core.DiagramItems.UmlObjects.Timing
{
    public enum TimingLifelineType
    {
        Value,
        State
    }
}
