namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// An event after which ribbon item states may have changed; updaters list the events they
/// listen to.
/// </summary>
public interface IStateChangingEvent
{
}
