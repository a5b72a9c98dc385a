using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.Documentation.TemplateElements;

namespace ElleRen.Core.CommandProcessing.Actions.Format
{
  /// <summary>
  /// Inserts a template command (such as "Element(id).Name") into the text being edited, as a
  /// marked template element that documentation generation evaluates.
  /// </summary>
  public class InsertDynamicTextAction : ApplicationAction
  {
    private readonly bool evaluateAtRendering;

    /// <summary>
    /// The template command to insert; subclasses set it before calling InsertCommand.
    /// </summary>
    public string Command { get; set; }

    public InsertDynamicTextAction(CommandContext context, string command, bool evaluateAtRendering = false)
      : base(context)
    {
      Command = command;
      this.evaluateAtRendering = evaluateAtRendering;
    }

    protected override void PerformAction()
    {
      InsertCommand();
    }

    protected void InsertCommand()
    {
      InsertCommand(Context, Command, evaluateAtRendering);
    }

    /// <summary>
    /// Inserts the command at the editor's caret, shown by its own text; nothing happens without
    /// an editor or a command.
    /// </summary>
    public static void InsertCommand(CommandContext context, string command, bool evaluateAtRendering)
    {
      if (context.TextEditor == null || string.IsNullOrEmpty(command))
        return;
      var element = new TemplateElement(command) { EvaluateAtRendering = evaluateAtRendering, DisplayedInfoText = command };
      context.TextEditor.InsertMarkedText(command, new TemplateInlineElement(element));
    }
  }
}
