using GarreTix.Common.Utilities;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Ribbon;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Macros;

namespace ElleRen.Actions.Macros
{
  /// <summary>
  /// Class that represents the action for stopping of macro recording.
  /// </summary>
  public class StopRecordingMacroAction : ApplicationAction
  {
    /// <summary>
    /// Gets a value indicating whether the command is recordable.
    /// </summary>
    public override bool IsRecordable
    {
      // Stopping a recording must not become a step of the macro being recorded.
      get { return false; }
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="StopRecordingMacroAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public StopRecordingMacroAction(CommandContext context)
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
      if (this.Context.Processor.MacroRecorder != null)
      {
        // The recorder is stopped before the name prompt, so the prompt itself is never captured.
        this.Context.Processor.MacroRecorder.Stop();

        string title = InputForm.ShowLocalizedInputBox
        (
          this.Context.Processor.MainApplicationForm,
          "MacroNameTitle",
          "MacroName"
        );

        MacroProgram macro = this.Context.Processor.MacroRecorder.Macro;
        // The name is taken as the input box returns it, with no check for an empty or cancelled
        // entry.
        macro.Name = title;
        
        if (this.Context.Project != null)
        {
          // Without an open project the macro is not kept anywhere, and the recording is still
          // discarded below.
          this.Context.Project.Macros.Add(macro);
        }

        // Clearing the recorder ends the recording session, so Replay and Edit have nothing to
        // work on afterwards.
        this.Context.Processor.MacroRecorder = null;
      }
    }
  }
}
