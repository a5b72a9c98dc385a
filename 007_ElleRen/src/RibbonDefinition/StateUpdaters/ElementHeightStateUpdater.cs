/*
 * Feeds the height of the selected diagram element's Bounds into
 * SelectedElementNumericValueStateUpdater as a decimal.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System.Collections.Generic;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    ///<summary>Aktualizator aktualizujący wartość pola wysokości wybranej figury.</summary>

    internal class ElementHeightStateUpdater : SelectedElementNumericValueStateUpdater
    {
        /// <summary>
        /// Replaces the base set, so only selection changes refresh this value. A new set is built
        /// on each read, so adding to the returned set has no lasting effect.
        /// </summary>
        public override HashSet<IStateChangingEvent> ListeningEvents
        {
            get
            {
                return new HashSet<IStateChangingEvent>()
                {
                    SelectionChangeEvent.Instance
                };
            }
        }
        public ElementHeightStateUpdater()
        {
        }

        protected override decimal GetValue(IConcreteDiagramElement selectedElement)
        {
            // Converted to decimal for the numeric field.
            return (decimal)selectedElement.Bounds.Height;
        }
    }

}
