using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.Macro;

namespace ElleRen.Actions.Macros
{
  /// <summary>
  /// Class that represents the action for editing of the currently recorded macro.
  /// </summary>
  public class EditCurrentMacroAction : ApplicationAction
  {
    /// <summary>
    /// Gets a value indicating whether the command is recordable.
    /// </summary>
    public override bool IsRecordable
    {
      // Editing the current macro is not itself recorded into that macro.
      get { return false; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EditCurrentMacroAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public EditCurrentMacroAction(CommandContext context)
      : base 
      (
        context
      )
    {
    }
    
    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override void PerformAction()
    {
      // Only a live recording can be edited; after Stop the recorder is null and this does
      // nothing.
      if (this.Context.Processor.MacroRecorder != null)
      {
        MacroForm form = new MacroForm(this.Context.Processor.MacroRecorder.Macro);
        form.ShowDialog(this.Context.Processor.MainApplicationForm);
      }
    }
  }
}
