using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.DesignPatterns;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for creating a design pattern from the selected elements.
  /// </summary>
  public class CreateDesignPatternAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateDesignPatternAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public CreateDesignPatternAction(CommandContext context)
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
      // The current selection is passed on as it is; what counts as a valid selection is left to
      // DesignPatternUtils.
      DesignPatternUtils.CreateDesignPattern(this.Context.Processor.MainApplicationForm, this.Context.GetSelectedElements());
    }
  }
}
