/*
 * Supplies the Y coordinate of the selected element's bounds as a decimal through the GetValue
 * override of SelectedElementNumericValueStateUpdater.
 */
namespace ElleRen.RibbonDefinition.StateUpdaters {
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core.Projecting;
    using ElleRen.RibbonDefinition.StateChangingEvents;
    using System.Collections.Generic;

    internal class ElementYStateUpdater : SelectedElementNumericValueStateUpdater {
        /// <summary>
        /// A new set is built on every read, so the only event listened to is SelectionChangeEvent.
        /// </summary>
        public override HashSet<IStateChangingEvent> ListeningEvents {
            get {
                return new HashSet<IStateChangingEvent>() { SelectionChangeEvent.Instance };
            }
        }

        protected override decimal GetValue(IConcreteDiagramElement selectedElement) {
            return (decimal)selectedElement.Bounds.Y;
        }
    }
}
