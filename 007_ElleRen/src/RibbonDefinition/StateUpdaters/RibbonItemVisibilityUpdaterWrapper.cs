/*
 * Lets an IUIActionStateUpdater's state drive a ribbon item's visibility. The updater's listened
 * events are exposed unchanged, and on each update a bool state shows or hides the item if it is
 * one of the six listed control types.
 */
using GarreTix.Common.Drawing;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using System.Collections.Generic;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
	public class RibbonItemVisibilityUpdaterWrapper : RibbonItemStateUpdater
	{
		private IUIActionStateUpdater stateUpdater;

		public override HashSet<IStateChangingEvent> ListeningEvents => stateUpdater.ListeningEvents;

		public RibbonItemVisibilityUpdaterWrapper(IUIActionStateUpdater stateUpdater)
		{
			this.stateUpdater = stateUpdater;
		}

		public override void UpdateState(RibbonItem item, IStateChangingEvent changeEvent, object? context)
		{
			var state = stateUpdater.GetState(changeEvent, context as ApplicationCommandProcessor);

			// Any non-bool state, null included, leaves visibility as it was, but the item is
			// still invalidated below.
			if (state is bool b)
			{
				if (item is RibbonButton button)
					button.Visible = b;
				else if(item is RibbonCheckBox checkBox)
					checkBox.Visible = b;
				else if (item is RibbonTextBox textBox)
					textBox.Visible = b;
				else if (item is RibbonComboBox comboBox)
					comboBox.Visible = b;
				else if (item is RibbonNumericUpDown numericUpDown)
					numericUpDown.Visible = b;
				else if (item is RibbonGallery ribbonGallery)
					ribbonGallery.Visible = b;
			}

			item.Invalidate(false);
		}
	}
}
