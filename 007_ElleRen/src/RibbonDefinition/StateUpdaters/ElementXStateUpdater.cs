/*
 * Reports the selected diagram element's horizontal position as a number for a ribbon item,
 * listing only the selection-change event as its trigger.
 */
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Types;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System.Collections.Generic;
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    class ElementXStateUpdater : SelectedElementNumericValueStateUpdater
    {
        /// <summary>
        /// Each read builds a fresh set holding only the selection event; the command-executed
        /// event is not listed here, so this value is tied to selection changes.
        /// </summary>
        public override HashSet<IStateChangingEvent> ListeningEvents { get => [SelectionChangeEvent.Instance]; }

        protected override decimal GetValue(IConcreteDiagramElement selectedElement)
        {
            // Bounds.X is cast to decimal, the type this override must return; for example, an X
            // of 12 becomes 12m.
            return (decimal)selectedElement.Bounds.X;
        }
    }
}
