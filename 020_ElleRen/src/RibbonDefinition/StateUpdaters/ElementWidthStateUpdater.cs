/*
 * Shows the selected diagram element's bounds width in a numeric up-down and refreshes it only on
 * selection change; the base class does the context, selection and item-type checks.
 */
using System.Collections.Generic;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition.StateChangingEvents;

namespace ElleRen.RibbonDefinition.StateUpdaters {
  internal class ElementWidthStateUpdater : SelectedElementNumericValueStateUpdater {
    #region Class-specific properties
    public override HashSet<IStateChangingEvent> ListeningEvents {
      // A new set is built on every read, so events added by a caller to the returned set are not
      // kept.
      get { return new HashSet<IStateChangingEvent>(new IStateChangingEvent[] {SelectionChangeEvent.Instance}); }
    }
    #endregion Class-specific properties
    #region Methods
    protected override decimal GetValue(IConcreteDiagramElement selectedElement) {
      return (decimal) selectedElement.Bounds.Width;
    }
    #endregion Methods
  }
}
