/*
 * Asks the user for a custom template command and, by its prefix, hands it to the conditional,
 * loop or dynamic-text inserter.
 */
using GarreTix.Controls.CommonDialogs;

namespace ElleRen.Core.CommandProcessing.Actions.Format
{
  public class InsertCustomTemplateCommandAction : ApplicationAction
  {
    public InsertCustomTemplateCommandAction(CommandContext context)
      : base(context)
    {
    }

    protected override void PerformAction()
    {
      string text = InputForm.ShowLocalizedInputBox(Context.Processor.MainApplicationForm, "CustomCommand.Title", "CustomCommand.Text");
      // A null result from the input box inserts nothing.
      if (text != null)
      {
        // Prefix checks are case-sensitive. "If:" and "IfNot:" pass the full text to the
        // conditional inserter. "ForEach:" passes the rest to the loop inserter, so
        // "ForEach:Items" passes "Items". Any other text is inserted as dynamic text.
        if (text.StartsWith("If:") || text.StartsWith("IfNot:"))
          InsertTemplateConditionalAction.InsertCommand(Context, text);
        else if (text.StartsWith("ForEach:"))
          InsertTemplateLoopAction.InsertCommand(Context, text.Substring("ForEach:".Length));
        else
          InsertDynamicTextAction.InsertCommand(Context, text, false);
      }
    }
  }
}
