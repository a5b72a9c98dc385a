/*
 * Adapts any IUIActionStateUpdater into a ribbon item updater that sets the item's Enabled flag.
 * It uses the wrapped updater's event set, asks it for a state on each notification, applies that
 * state only when it is a bool, and then redraws the item.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System.Collections.Generic;
using System.Data.Common;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    public class RibbonItemEnabledUpdaterWrapper : RibbonItemStateUpdater
    {
        /// <summary>
        /// The wrapped updater decides the enabled state, and its events decide when this wrapper
        /// runs.
        /// </summary>
        private IUIActionStateUpdater stateUpdater;
        public override HashSet<IStateChangingEvent> ListeningEvents { get => stateUpdater.ListeningEvents; }

        public RibbonItemEnabledUpdaterWrapper(IUIActionStateUpdater stateUpdater)
        {
            this.stateUpdater = stateUpdater;
        }

        public override void UpdateState(RibbonItem item, IStateChangingEvent changeEvent, object context)
        {
            // A context that is not an ApplicationCommandProcessor reaches the wrapped updater as
            // null.
            object state = stateUpdater.GetState(changeEvent, context as ApplicationCommandProcessor);
            // Non-bool states, such as the strings a project string updater returns, leave Enabled
            // unchanged.
            if (state is bool val)
            {
                // Each supported control type is matched separately; an item of any other type
                // keeps its Enabled state.
                if (item is RibbonButton button) button.Enabled = val;
                else if (item is RibbonCheckBox checkbox) checkbox.Enabled = val;
                else if (item is RibbonTextBox textbox) textbox.Enabled = val;
                else if (item is RibbonComboBox combobox) combobox.Enabled = val;
                else if (item is RibbonNumericUpDown nud) nud.Enabled = val;
                else if (item is RibbonGallery gallery) gallery.Enabled = val;
            }
            // The item is redrawn even when no Enabled value was changed.
            item.Invalidate();
        }
    }
}
