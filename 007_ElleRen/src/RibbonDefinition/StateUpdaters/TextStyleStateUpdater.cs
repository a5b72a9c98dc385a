/*
 * Computes a bool for the ribbon by applying a caller-supplied test to the text style selected in
 * the active formatted-text editor. It listens to selection, text-selection and command events
 * plus any events the caller adds.
 */
using GarreTix.Common.TextRendering;
using GarreTix.Controls.FormattedTextBox;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;
using IFormattedTextEditor = GarreTix.Controls.FormattedTextBox.IFormattedTextEditor;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
	internal class TextStyleStateUpdater : UIActionStateUpdater<TextStyle, bool>
	{
		public TextStyleStateUpdater(Func<TextStyle, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
			: base(checkFunc, additionalEvents)
		{
			this.ListeningEvents.Add(SelectionChangeEvent.Instance);
			this.ListeningEvents.Add(TextSelectionChangeEvent.Instance);
			this.ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
		}

		public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context)
		{
			var commandProcessor = context;

			IFormattedTextEditor? contextTextEditor = commandProcessor.ContextTextEditor;
			// With no active editor, or no selected style, the result is false and the test is
			// never called.
			if (contextTextEditor != null)
			{
				TextStyle? textStyle = contextTextEditor.GetSelectedStyle();

				if (textStyle != null)
					return this.CheckFunc(textStyle);
			}
			return false;
		}
	}
}
