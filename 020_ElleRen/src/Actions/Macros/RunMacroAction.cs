using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Macros;

namespace ElleRen.Actions.Macros
{
  /// <summary>
  /// Class that represents the action for running a macro.
  /// </summary>
  public class RunMacroAction : ApplicationAction
  {
    /// <summary>
    /// Macro program to run.
    /// </summary>
    MacroProgram macroProgram;
    
    /// <summary>
    /// Gets a value indicating whether the command is recordable.
    /// </summary>
    public override bool IsRecordable
    {
      // Running a macro is never recorded itself, so a macro that runs another macro cannot be
      // captured into a recording.
      get { return false; }
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="RunMacroAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    /// <param name="macroProgram">Macro program to run.</param>
    public RunMacroAction(CommandContext context, MacroProgram macroProgram)
      : base 
      (
        context
      )
    {
      this.macroProgram = macroProgram;
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="RunMacroAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    /// <param name="macroProgramOrMacroLink">MacroProgram or MacroLink object.</param>
    public RunMacroAction(CommandContext context, object macroProgramOrMacroLink)
      : base
      (
        context
      )
    {
      // An argument that is neither a MacroProgram nor a MacroLink leaves the field null, and
      // PerformAction then does nothing.
      if (macroProgramOrMacroLink is MacroProgram)
      {
        macroProgram = (MacroProgram)macroProgramOrMacroLink;
      }
      else
      {
        if (macroProgramOrMacroLink is MacroLink)
        {
          MacroLink link = (MacroLink)macroProgramOrMacroLink;
          // The link's macro is loaded here, at construction time, not when the action runs.
          macroProgram = link.LoadMacro();
        }
      }
    }
    
    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override void PerformAction()
    {
      // A null program, from a null argument or a link that loaded nothing, makes the action a
      // silent no-op.
      if (macroProgram != null)
      {
        this.Context.Processor.RunMacro(macroProgram);
      }
    }
  }
}
