using ElleRen.Core;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
  /// <summary>
  /// Opens the project file given as the first command argument.
  /// </summary>
  public class OpenAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="OpenAction"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public OpenAction(CommandContext context) : base(context) { }

    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override async void PerformAction()
    {
      IMainForm mainForm = Context.Processor.MainApplicationForm;

      if (mainForm is MainForm)
      {
        // Being async void, exceptions from opening are not observed by the caller.
        await ProjectHelper.OpenProjectAsync((MainForm)mainForm, Context.Argument<string>(0));
      }
    }
  }
}
