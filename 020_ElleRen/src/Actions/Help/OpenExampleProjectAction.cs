using ElleRen.Core.CommandProcessing;
using System.Windows.Forms;
using System.IO;
using ElleRen.Core;

namespace ElleRen.Actions.Help
{
  /// <summary>
  /// Class that represents the action for opening the example project.
  /// </summary>
  public class OpenExampleProjectAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="OpenExampleProjectAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public OpenExampleProjectAction(CommandContext context)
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
      // The example project is looked up by a fixed file name in the examples folder.
      string filePath = Path.Combine(ApplicationPaths.Instance.ExamplesPath, "ApplicationStore.simp");
      // The "as" cast passes null to OpenProject if the main form is not a MainForm.
      ProjectHelper.OpenProject(this.Context.Processor.MainApplicationForm as MainForm, filePath);
    }
  }
}
