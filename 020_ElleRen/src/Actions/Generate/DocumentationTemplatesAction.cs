using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.ProjectDocumenting;

namespace ElleRen.Actions.Generate
{
  /// <summary>
  /// Class that represents the action for management of documentation templates.
  /// </summary>
  public class DocumentationTemplatesAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DocumentationTemplatesAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public DocumentationTemplatesAction(CommandContext context)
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
      // No single-instance check is made, so each invocation opens a new template window.
      DocumentationTemplateForm form = new DocumentationTemplateForm(mainForm, this.Context.Project);
      form.MdiParent = mainForm;
      // The window is opened as an MDI child, not modally.
      form.Show();
    }
  }
}
