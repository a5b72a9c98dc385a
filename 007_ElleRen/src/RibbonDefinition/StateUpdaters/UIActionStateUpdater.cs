/*
 * Generic base for ribbon state updaters. It holds a test from TIn to TOut and the set of events
 * that trigger it, and subclasses decide how to find the TIn in the command processor. The
 * explicit interface method returns the typed result as object so that wrappers can read it.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
	public abstract class UIActionStateUpdater<TIn, TOut> : IUIActionStateUpdater
	{
		private HashSet<IStateChangingEvent> listeningEvents;
		private Func<TIn, TOut> checkFunc;

		public HashSet<IStateChangingEvent> ListeningEvents
		{
			get { return listeningEvents; }
		}

		public Func<TIn, TOut> CheckFunc
		{
			get { return checkFunc; }
		}

		public UIActionStateUpdater(Func<TIn, TOut> checkFunc, params IStateChangingEvent[] events)
		{
			this.checkFunc = checkFunc;
			this.listeningEvents = new HashSet<IStateChangingEvent>(events);
		}

		public bool IsListeningTo(IStateChangingEvent changeEvent)
		{
			return this.ListeningEvents.Contains(changeEvent);
		}

		public abstract TOut GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context);

		object? IUIActionStateUpdater.GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context)
		{
			return this.GetState(changeEvent, context);
		}
	}
}
