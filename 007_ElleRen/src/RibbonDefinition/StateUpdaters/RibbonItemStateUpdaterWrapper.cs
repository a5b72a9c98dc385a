/*
 * Adapts an IUIActionStateUpdater to a ribbon item. It passes on the updater's listened events and
 * asks the updater for a state under the current command processor. It then writes that state into
 * the item in the form its control type takes. Colour buttons get a palette built from the style
 * owner's colours, buttons and check boxes a checked flag, text and combo boxes text, numeric
 * boxes a decimal, and galleries visibility.
 */
using GarreTix.Common.Drawing;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
	public class RibbonItemStateUpdaterWrapper : RibbonItemStateUpdater
	{
		private IUIActionStateUpdater stateUpdater;

		public override HashSet<IStateChangingEvent> ListeningEvents => stateUpdater.ListeningEvents;

		public RibbonItemStateUpdaterWrapper(IUIActionStateUpdater stateUpdater)
		{
			this.stateUpdater = stateUpdater;
		}

		public override void UpdateState(RibbonItem item, IStateChangingEvent changeEvent, object? context)
		{
			// A context that is not an ApplicationCommandProcessor reaches the updater as null.
			var state = stateUpdater?.GetState(changeEvent, context as ApplicationCommandProcessor);

			if (item is RibbonColorButton colorButton)
			{
				if (state is ItemStyle style)
				{
					if (style.Owner != null && style.Owner.Colors != null)
						colorButton.SetPalette(new Palette("Current", style.Owner.Colors.Select(x => new GarreTix.Common.Drawing.NamedColor(x.Key, x.Value))));
				}
			}
			else if (item is RibbonButton ribbonButton)
			{
				if (state is bool b)
					ribbonButton.SetCheckedWithoutEvents(b);
			}
			else if (item is RibbonCheckBox ribbonCheckBox)
			{
				if (state is bool b1)
					ribbonCheckBox.SetCheckedWithoutEvents(b1);
			}
			else if (item is RibbonTextBox ribbonTextBox)
			{
				// A null state clears the text, and other non-string values go through ToString,
				// so a state of 3 shows as "3".
				if (state is string s)
					ribbonTextBox.SetTextWithoutEvents(s);
				else if (state != null)
					ribbonTextBox.SetTextWithoutEvents(state.ToString());
				else
					ribbonTextBox.SetTextWithoutEvents("");
			}
			else if (item is RibbonComboBox ribbonComboBox)
			{
				if (state is string s)
					ribbonComboBox.SetTextWithoutEvents(s);
				else if (state != null)
					ribbonComboBox.SetTextWithoutEvents(state.ToString());
				else
					ribbonComboBox.SetTextWithoutEvents("");
			}
			else if (item is RibbonNumericUpDown ribbonNumericUpDown)
			{
				// Convert.ToDecimal turns a null state into 0.
				ribbonNumericUpDown.SetValueWithoutEvents(Convert.ToDecimal(state));
			}
			else if (item is RibbonGallery ribbonGallery)
			{
				if(state is bool b)
					ribbonGallery.Visible = b;
			}

			item.Invalidate(false);
		}
	}
}
