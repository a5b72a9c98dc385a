using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.Templates.SourceCode;

namespace ElleRen.Actions.Generate
{
  /// <summary>
  /// Class that represents the action for management of source code templates.
  /// </summary>
  public class SourceCodeTemplatesAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SourceCodeTemplatesAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public SourceCodeTemplatesAction(CommandContext context)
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
      MainForm mainForm = (MainForm)this.Context.Processor.MainApplicationForm;
      // No single-instance check is made, so each invocation opens a new template manager window.
      TemplateManagementForm form = new TemplateManagementForm();
      form.MdiParent = mainForm;
      // The window is opened as an MDI child, not modally.
      form.Show();
    }
  }
}
