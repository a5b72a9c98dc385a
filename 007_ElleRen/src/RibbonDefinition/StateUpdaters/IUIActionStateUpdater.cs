/*
 * Computes a UI action's state for the state-changing events it listens to, given an
 * ApplicationCommandProcessor as context.
 */
using System.Collections.Generic;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.RibbonDefinition.StateUpdaters;

public interface IUIActionStateUpdater
{
    HashSet<IStateChangingEvent> ListeningEvents { get; }

    object GetState(IStateChangingEvent changeEvent,
                    ApplicationCommandProcessor context);

    bool IsListeningTo(IStateChangingEvent changeEvent);
}
