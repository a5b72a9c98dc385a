using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Lists;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for management of types.
  /// </summary>
  public class TypesManagerAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TypesManagerAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public TypesManagerAction(CommandContext context)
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
      // The types dialog needs the project's type manager, so without an open project the action
      // does nothing.
      if (this.Context.Project == null)
      {
        return;
      }
      MainForm mainForm = (MainForm)this.Context.Processor.MainApplicationForm;
      TypesForm form = new TypesForm(this.Context.Project.TypeManager);
      form.ShowDialog(mainForm);
    }
  }
}
