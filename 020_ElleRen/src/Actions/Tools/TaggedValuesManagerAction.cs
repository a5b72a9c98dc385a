using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Lists.TaggedValues;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for management of tagged values.
  /// </summary>
  public class TaggedValuesManagerAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TaggedValuesManagerAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public TaggedValuesManagerAction(CommandContext context)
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
      // The cast assumes the main application form is always a MainForm.
      MainForm mainForm = (MainForm)this.Context.Processor.MainApplicationForm;
      TaggedValuesForm form = new TaggedValuesForm();
      // The dialog is modal and owned by the main form.
      form.ShowDialog(mainForm);
    }
  }
}
