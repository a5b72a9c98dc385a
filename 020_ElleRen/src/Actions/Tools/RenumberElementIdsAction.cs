using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.BatchTools;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for renumbering of element IDs.
  /// </summary>
  public class RenumberElementIdsAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="RenumberElementIdsAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public RenumberElementIdsAction(CommandContext context)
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
      List<IModelElement> selectedElements = null;
      
      // Without a context selection the list stays null, and the form is given no selection.
      if (this.Context.Processor.ContextSelection != null)
      {
        selectedElements = this.Context.Processor.ContextSelection.GetSelectedModelElements();  
      }
      
      // Both branches build the same form; passing null and passing the list differ only in what
      // the form receives.
      if (selectedElements == null)
      {
        IDsRenumberingForm form = new IDsRenumberingForm(this.Context.Project, null);
        form.ShowDialog(mainForm);
      }
      else
      {
        IDsRenumberingForm form = new IDsRenumberingForm(this.Context.Project, selectedElements);
        form.ShowDialog(mainForm);
      }
    }
  }
}
