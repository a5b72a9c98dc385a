/*
 * Updater for a UI action's state. It holds the set of state-changing events it listens to, tests
 * a given event, and returns the state for an event and command processor.
 */
using System.Collections.Generic;
using ElleRen.Core.CommandProcessing;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.Projecting;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    public interface IUIActionStateUpdater
    {
        HashSet<IStateChangingEvent> ListeningEvents { get; }

        object GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context);
        bool IsListeningTo(IStateChangingEvent changeEvent);
        
    }
}
