/*
 * Works out the font size to show, in the same order as the font name lookup: the text editor
 * first, then the first stylable selected field, then the selected element's name style. CheckFunc
 * is the identity function, so the result is the raw size. Unlike the name lookup, an editor with
 * no selected style still yields a value, taken from the content's default style. When nothing
 * applies, the result is 0F.
 */
using System.Linq;
using GarreTix.Common.TextRendering;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.RibbonDefinition.StateChangingEvents;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.RibbonDefinition.StateUpdaters {
  internal class FontSizeStateUpdater : UIActionStateUpdater<float, float> {
    #region Constructors
    /// <summary>
    /// With x =&gt; x, CheckFunc passes the float through unchanged, so input and output types
    /// match.
    /// </summary>
    public FontSizeStateUpdater()
      : base(x => x) {
      ListeningEvents.Add(SelectionChangeEvent.Instance);
      ListeningEvents.Add(TextSelectionChangeEvent.Instance);
      ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
    }
    #endregion Constructors
    #region Methods
    public override float GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
      ApplicationCommandProcessor proc = context;
      var editor = proc.ContextTextEditor;
      if (editor != null) {
        TextStyle selectedStyle = editor.GetSelectedStyle();
        if (selectedStyle != null) {
          return CheckFunc.Invoke(selectedStyle.FontSize);
        }
        else {
          // When no style is selected in the editor, the size falls back to the content's default
          // style, so the box shows a number rather than 0.
          return CheckFunc.Invoke(editor.Content.DefaultStyle.FontSize);
        }
      }
      else if (proc.ContextSelection != null && proc.ContextSelection.IsAnyFieldSelected &&
               proc.ContextSelection.Fields.Any(x => x.Field is IStylableField)) {
        ItemStyle itemStyle = ((IStylable)proc.ContextSelection.Fields.FirstOrDefault(x => x.Field is IStylableField).Field).Style;
        // A stylable field without a name font gives 0F, which the wrapper turns into a numeric
        // value of 0 or the text "0".
        return itemStyle != null && itemStyle.NameStyle != null && itemStyle.NameStyle.Font != null ? CheckFunc.Invoke(itemStyle.NameStyle.Font.Size) : 0F;
      }
      else if (proc.ContextSelection != null && proc.ContextSelection.Element != null) {
        ItemStyle itemStyle = ((IStylable)proc.ContextSelection.Element).Style;
        if (itemStyle != null && itemStyle.NameStyle != null && itemStyle.NameStyle.Font != null) {
          return CheckFunc.Invoke(itemStyle.NameStyle.Font.Size);
        }
      }
      // 0F is the value for nothing selected and also for an element whose style has no name font.
      return 0F;
    }
    #endregion Methods
  }
}
