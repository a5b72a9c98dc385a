/*
 * Supplies the X coordinate of the selected element's bounds as a decimal through the GetValue
 * override of SelectedElementNumericValueStateUpdater.
 */
namespace ElleRen.RibbonDefinition.StateUpdaters {
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;
    using ElleRen.RibbonDefinition.StateChangingEvents;
    using System.Collections.Generic;

    /// <summary>
    /// <seealso cref="IUIActionStateUpdater&lt;T&gt;"/>
    /// </summary>
    internal class ElementXStateUpdater : SelectedElementNumericValueStateUpdater {
        /// <summary>
        /// Each read returns a new set that holds only SelectionChangeEvent, so anything added to
        /// it elsewhere does not persist.
        /// </summary>
        public override HashSet<IStateChangingEvent> ListeningEvents {
            get {
                return new HashSet<IStateChangingEvent>() { SelectionChangeEvent.Instance };
            }
        }

        protected override decimal GetValue(IConcreteDiagramElement selectedElement)
        {
            // The explicit cast turns the bounds coordinate into the decimal this value uses.
            return (decimal)selectedElement.Bounds.X;
        }
    }
}
