using GarreTix.Common.Utilities;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Ribbon;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Macros;

namespace ElleRen.Actions.Macros
{
  /// <summary>
  /// Class that represents the action for replaying the recorded macro.
  /// </summary>
  public class ReplayMacroAction : ApplicationAction
  {
    /// <summary>
    /// Gets a value indicating whether the command is recordable.
    /// </summary>
    public override bool IsRecordable
    {
      // Replay is kept out of recordings so a recording cannot contain its own playback.
      get { return false; }
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="ReplayMacroAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public ReplayMacroAction(CommandContext context)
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
      // With no recorder, because nothing was recorded or recording was already stopped, there is
      // nothing to replay.
      if (this.Context.Processor.MacroRecorder != null)
      {
        this.Context.Processor.MacroRecorder.Replay(this.Context.Processor);
      }
    }
  }
}
