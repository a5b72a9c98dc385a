/*
 * Generic base for state updaters that map a value of type TIn, taken from the application
 * context, to a ribbon state of type TOut through CheckFunc. Subclasses implement the typed
 * GetState, and the explicit interface member boxes its result so that
 * RibbonItemStateUpdaterWrapper can handle any TOut through a single object-returning call.
 */
using System;
using System.Collections.Generic;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.RibbonDefinition.StateUpdaters {
  public abstract class UIActionStateUpdater<TIn, TOut> : IUIActionStateUpdater {
    #region Fields
    private HashSet<IStateChangingEvent> listeningEvents;
    private Func<TIn, TOut> checkFunc;
    #endregion Fields
    #region Properties
    public HashSet<IStateChangingEvent> ListeningEvents {
      get { return listeningEvents; }
    }
    public Func<TIn, TOut> CheckFunc {
      get { return checkFunc; }
    }
    #endregion Properties
    #region Constructors
    /// <summary>
    /// The params array becomes the initial event set, and duplicates collapse; subclass
    /// constructors then add to this same set through ListeningEvents.
    /// </summary>
    public UIActionStateUpdater(Func<TIn, TOut> checkFunc, params IStateChangingEvent[] events) {
      this.checkFunc = checkFunc;
      listeningEvents = new HashSet<IStateChangingEvent>(events);
    }
    #endregion Constructors
    #region Methods
    /// <summary>
    /// Matching uses the set's equality, which for the singleton events comes down to reference
    /// identity.
    /// </summary>
    public bool IsListeningTo(IStateChangingEvent changeEvent) {
      return ListeningEvents.Contains(changeEvent);
    }
    /// <summary>
    /// Value types such as bool and float are boxed here, which lets the wrapper use is checks to
    /// tell a bool from a string.
    /// </summary>
    object IUIActionStateUpdater.GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
      return GetState(changeEvent, context);
    }
    public abstract TOut GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context);
    #endregion Methods
  }
}
