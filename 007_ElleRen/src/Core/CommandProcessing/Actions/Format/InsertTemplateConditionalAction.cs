using GarreTix.Common.Commands;
using GarreTix.Controls.FormattedTextBox.Commands;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.Documentation.TemplateElements;

namespace ElleRen.Core.CommandProcessing.Actions.Format
{
  /// <summary>
  /// Puts the selected text of a documentation template into a conditional block: a marked start
  /// element holding the condition command (such as "If:Element.IsAbstract") before it and a
  /// marked "EndIf" after it, so that generation writes the text only where the condition holds.
  /// </summary>
  public class InsertTemplateConditionalAction : ApplicationAction
  {
    public string Command { get; set; }

    public InsertTemplateConditionalAction(CommandContext context, string command)
      : base(context)
    {
      Command = command;
    }

    protected override void PerformAction()
    {
      InsertCommand(Context, Command);
    }

    public static void InsertCommand(CommandContext context, string command)
    {
      InsertBlock(context, command, "EndIf");
    }

    /// <summary>
    /// Marks the start and the end of the block around the selection as one command of the
    /// editor; nothing happens without an editor or a command.
    /// </summary>
    internal static void InsertBlock(CommandContext context, string startCommand, string endCommand)
    {
      GarreTix.Controls.FormattedTextBox.IFormattedTextEditor editor = context.TextEditor;
      if (editor == null || string.IsNullOrEmpty(startCommand))
        return;
      int start = editor.Selection.SelectionStart;
      int end = editor.Selection.SelectionEnd;
      // The end goes in first, so that the start's index is still the selection's.
      editor.Selection.Set(end);
      Command insertEnd = new InsertMarkedText(editor, endCommand, CreateElement(endCommand), MarkedType.End);
      editor.Selection.Set(start);
      Command insertStart = new InsertMarkedText(editor, startCommand, CreateElement(startCommand), MarkedType.Start);
      editor.ExecuteCommand(new CombinedCommand(startCommand, insertEnd, insertStart));
    }

    private static TemplateInlineElement CreateElement(string command)
    {
      return new TemplateInlineElement(new TemplateElement(command) { DisplayedInfoText = command });
    }
  }
}
