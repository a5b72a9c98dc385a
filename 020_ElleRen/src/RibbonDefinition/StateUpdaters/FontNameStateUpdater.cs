/*
 * Works out the font family name to show for the current context by trying three sources in turn.
 * The first is the selected text in an active text editor, the next is the first stylable field in
 * the selection, and the last is the selected element's name style. When none of them has a font,
 * the result is null.
 */
using System.Drawing;
using System.Linq;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.RibbonDefinition.StateChangingEvents;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.RibbonDefinition.StateUpdaters {
  internal class FontNameStateUpdater : UIActionStateUpdater<Font, string> {
    #region Constructors
    /// <summary>
    /// The base receives x =&gt; x.Name as CheckFunc along with no events, so the three events are
    /// added to the empty set here.
    /// </summary>
    public FontNameStateUpdater() : base(x => x.Name) {
      ListeningEvents.Add(SelectionChangeEvent.Instance);
      ListeningEvents.Add(TextSelectionChangeEvent.Instance);
      ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
    }
    #endregion Constructors
    #region Methods
    public override string GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
      ApplicationCommandProcessor proc = context;
      var editor = proc.ContextTextEditor;
      // An open text editor takes precedence, so any field or element selected behind it is
      // ignored even when the editor has no selected font.
      if (editor != null) {
        Font selectedFont = editor.GetSelectedFont();
        if (selectedFont != null) {
          return CheckFunc.Invoke(selectedFont);
        }
        else {
          // A null name reaches the wrapper, which then sets an empty text on a text box or combo
          // box.
          return null;
        }
      }
      else if (proc.ContextSelection != null && proc.ContextSelection.IsAnyFieldSelected &&
               proc.ContextSelection.Fields.Any(x => x.Field is IStylableField)) {
          // FirstOrDefault cannot come back empty here, because the Any check above proved that a
          // stylable field exists, and only that first field's font is shown.
          ItemStyle itemStyle = ((IStylable)proc.ContextSelection.Fields.FirstOrDefault(x => x.Field is IStylableField).Field).Style;
          return itemStyle != null && itemStyle.NameStyle != null && itemStyle.NameStyle.Font != null ? CheckFunc.Invoke(itemStyle.NameStyle.Font) : null;
      }
      else if (proc.ContextSelection != null && proc.ContextSelection.Element != null) {
        ItemStyle itemStyle = ((IStylable) proc.ContextSelection.Element).Style;
        if (itemStyle != null && itemStyle.NameStyle != null && itemStyle.NameStyle.Font != null) {
          return CheckFunc.Invoke(itemStyle.NameStyle.Font);
        }
      }
      return null;
    }
    #endregion Methods
  }
}
