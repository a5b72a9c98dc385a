/*
 * Yields the ItemStyle that a caller-supplied function picks from the current styleable target. It
 * refreshes on selection, text-selection and executed-command events, as well as on any events the
 * caller adds.
 */
using GarreTix.Common.Drawing;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
	public class StyleStateUpdater : UIActionStateUpdater<IStyleable, ItemStyle>
	{
		public StyleStateUpdater(Func<IStyleable, ItemStyle> checkFunc, params IStateChangingEvent[] additionalEvents)
			: base(checkFunc, additionalEvents)
		{
			// These three events are added to the ones passed in, and the set drops any
			// duplicates.
			this.ListeningEvents.Add(SelectionChangeEvent.Instance);
			this.ListeningEvents.Add(TextSelectionChangeEvent.Instance);
			this.ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
		}


		public override ItemStyle? GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context)
		{
			var commandProcessor = context;
			// The context field takes priority over the selected element; if neither is
			// IStyleable, the result is null.
			IStyleable? projectable = commandProcessor.ContextField as IStyleable;

			if (projectable != null)
				return this.CheckFunc(projectable);

			projectable = commandProcessor.ContextSelection?.Element;

			if (projectable != null)
				return this.CheckFunc(projectable);

			return default;
		}
	}
}
