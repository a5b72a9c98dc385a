/*
 * Adapts an IUIActionStateUpdater to a ribbon item. It asks the inner updater for a state object
 * and writes that state into the item through the item's WithoutEvents setter, so the refresh does
 * not fire the item's own handlers. The item's kind decides how the state is applied. Item kinds
 * or state types that do not match leave the item's value unchanged, but the item is still
 * redrawn.
 */
using System;
using System.Collections.Generic;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.RibbonDefinition.StateUpdaters {
  public class RibbonItemStateUpdaterWrapper : RibbonItemStateUpdater {
    #region Fields
    private IUIActionStateUpdater stateUpdater;
    #endregion Fields
    #region Class-specific properties
    public override HashSet<IStateChangingEvent> ListeningEvents {
      // The wrapper adds no events of its own; it exposes the inner updater's set.
      get { return stateUpdater.ListeningEvents; }
    }
    #endregion Class-specific properties
    #region Constructors
    public RibbonItemStateUpdaterWrapper(IUIActionStateUpdater stateUpdater) {
      this.stateUpdater = stateUpdater;
    }
    #endregion Constructors
    #region Methods
    public override void UpdateState(RibbonItem item, IStateChangingEvent changeEvent, object context) {
      // The as cast yields null for any context that is not an ApplicationCommandProcessor, and
      // that null goes to the inner updater unchanged.
      object newState = stateUpdater.GetState(changeEvent, context as ApplicationCommandProcessor);
      // Buttons and check boxes take only bool states; a state of any other type leaves their
      // checked flag unchanged.
      if (item is RibbonButton) {
        if (newState is bool) {
          ((RibbonButton) item).SetCheckedWithoutEvents((bool) newState);
        }
      }
      else if (item is RibbonCheckBox) {
        if (newState is bool) {
          ((RibbonCheckBox) item).SetCheckedWithoutEvents((bool) newState);
        }
      }
      else if (item is RibbonTextBox) {
        // Strings are written as they are, other non-null values through ToString, and null clears
        // the box; a float 12 from the size updater, for example, becomes "12".
        if (newState is string) {
          ((RibbonTextBox) item).SetTextWithoutEvents((string) newState);
        }
        else if(newState != null) {
          ((RibbonTextBox) item).SetTextWithoutEvents(newState.ToString());
        }
        else {
          ((RibbonTextBox)item).SetTextWithoutEvents("");
        }
      }
      else if (item is RibbonComboBox) {
        // Combo boxes follow the same three cases as text boxes, so a null font name from
        // FontNameStateUpdater shows as empty text.
        if (newState is string) {
          ((RibbonComboBox)item).SetTextWithoutEvents((string) newState);
        }
        else if (newState != null) {
          ((RibbonComboBox)item).SetTextWithoutEvents(newState.ToString());
        }
        else {
          ((RibbonComboBox)item).SetTextWithoutEvents("");
        }
      }
      else if (item is RibbonNumericUpDown) {
        ((RibbonNumericUpDown)item).SetValueWithoutEvents(Convert.ToDecimal(newState));
      }
      else if ((item is RibbonGallery) && newState is bool) {
        ((RibbonGallery) item).Visible = (bool) newState;
      }
      // The redraw runs on every path, including those that changed nothing.
      item.Invalidate(false);
    }
    #endregion Methods
  }
}
