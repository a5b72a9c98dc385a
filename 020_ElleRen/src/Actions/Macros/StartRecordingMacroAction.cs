using GarreTix.Common.Utilities;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Ribbon;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Macros;

namespace ElleRen.Actions.Macros
{
  /// <summary>
  /// Class that represents the action for starting of macro recording.
  /// </summary>
  public class StartRecordingMacroAction : ApplicationAction
  {
    /// <summary>
    /// Gets a value indicating whether the command is recordable.
    /// </summary>
    public override bool IsRecordable
    {
      // Starting a recording must not appear as a step inside the new macro.
      get { return false; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="StartRecordingMacroAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public StartRecordingMacroAction(CommandContext context)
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
      // Any recorder already present is replaced, and whatever it had recorded is dropped.
      Context.Processor.MacroRecorder = new MacroRecorder(Context.Processor);
      Context.Processor.MacroRecorder.Start();
    }
  }
}
