/*
 * Turns the current context's font into a bool through a caller-supplied check, for toggles such
 * as bold or italic. It reads the font from the same sources, in the same order, as the other font
 * updaters. A missing font at any level gives false, and CheckFunc is never called in that case.
 */
using System;
using System.Drawing;
using System.Linq;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.RibbonDefinition.StateChangingEvents;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.RibbonDefinition.StateUpdaters {
  internal class FontStateUpdater : UIActionStateUpdater<Font, bool> {
    #region Constructors
    /// <summary>
    /// Extra events go to the base set first, and the three standard events are added afterwards;
    /// because it is a HashSet, passing one of them again adds no duplicate.
    /// </summary>
    public FontStateUpdater(Func<Font, bool> checkFunc, params IStateChangingEvent[] additionalEvents) : base(checkFunc, additionalEvents) {
      ListeningEvents.Add(SelectionChangeEvent.Instance);
      ListeningEvents.Add(TextSelectionChangeEvent.Instance);
      ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
    }
    #endregion Constructors
    #region Methods
    public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
      ApplicationCommandProcessor proc = context;
      var editor = proc.ContextTextEditor;
      if (editor != null) {
        Font selectedFont = editor.GetSelectedFont();
        // The && operator short-circuits on a null font, so CheckFunc only ever sees a real Font;
        // for example, a check f => f.Bold returns true for bold selected text.
        return selectedFont != null && CheckFunc.Invoke(selectedFont);
      }
      else if (proc.ContextSelection != null && proc.ContextSelection.IsAnyFieldSelected && 
               proc.ContextSelection.Fields.Any(x=>x.Field is IStylableField)) {
        ItemStyle itemStyle = ((IStylable)proc.ContextSelection.Fields.FirstOrDefault(x => x.Field is IStylableField).Field).Style;
        // The null checks run left to right, so CheckFunc runs only when the style, the name style
        // and the font are all present.
        return itemStyle != null && itemStyle.NameStyle != null && itemStyle.NameStyle.Font != null && CheckFunc.Invoke(itemStyle.NameStyle.Font);
      }
      else if (proc.ContextSelection != null && proc.ContextSelection.Element != null) {
        ItemStyle itemStyle = ((IStylable) proc.ContextSelection.Element).Style;
        if (itemStyle != null && itemStyle.NameStyle != null && itemStyle.NameStyle.Font != null) {
          return CheckFunc.Invoke(itemStyle.NameStyle.Font);
        }
      }
      return false;
    }
    #endregion Methods
  }
}
