using System.Collections.Generic;

namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// Brings a ribbon item up to date with the program's state when one of its listening events
/// occurs.
/// </summary>
public abstract class RibbonItemStateUpdater
{
    public virtual HashSet<IStateChangingEvent> ListeningEvents { get; } = new HashSet<IStateChangingEvent>();

    public abstract void UpdateState(RibbonItem item, IStateChangingEvent changeEvent, object? context);
}
