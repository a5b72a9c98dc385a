/*
 * Base for updaters that copy one numeric property of the selected diagram element into a numeric
 * up-down. A subclass supplies GetValue and its ListeningEvents. The item is left untouched when
 * the context is not an ApplicationCommandProcessor, when nothing is selected, or when the item is
 * not a RibbonNumericUpDown. Unlike the wrapper, which would set 0, an empty selection keeps the
 * previous value.
 */
using System.Collections.Generic;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition.StateChangingEvents;

namespace ElleRen.RibbonDefinition.StateUpdaters {
  internal abstract class SelectedElementNumericValueStateUpdater : RibbonItemStateUpdater {
    #region Methods
    protected abstract decimal GetValue(IConcreteDiagramElement selectedElement);
    /// <summary>
    /// The changeEvent argument is not used; which events reach this method depends on
    /// ListeningEvents.
    /// </summary>
    public override void UpdateState(RibbonItem item, IStateChangingEvent changeEvent, object context) {
      if (context is ApplicationCommandProcessor) {
        ApplicationCommandProcessor proc = (ApplicationCommandProcessor) context;
        IConcreteDiagramElement selectedElement = proc.ContextSelection != null
                                                    ? proc.ContextSelection.Element
                                                    : null;
        // With no element selected, the previous number stays on screen.
        if (selectedElement != null) {
          RibbonNumericUpDown updown = item as RibbonNumericUpDown;
          if (updown != null) {
            updown.SetValueWithoutEvents(GetValue(selectedElement));
            updown.Invalidate(false);
          }
        }
      }
    }
    #endregion Methods
  }

  /// <summary>
  /// Shows the selected element's bounds height; apart from that it matches
  /// ElementWidthStateUpdater.
  /// </summary>
  internal class ElementHeightStateUpdater : SelectedElementNumericValueStateUpdater {
    #region Class-specific properties
    public override HashSet<IStateChangingEvent> ListeningEvents {
      // The set is rebuilt on each read and holds only SelectionChangeEvent.
      get { return new HashSet<IStateChangingEvent>(new IStateChangingEvent[] {SelectionChangeEvent.Instance}); }
    }
    #endregion Class-specific properties
    #region Methods
    protected override decimal GetValue(IConcreteDiagramElement selectedElement) {
      return (decimal) selectedElement.Bounds.Height;
    }
    #endregion Methods
  }
}
