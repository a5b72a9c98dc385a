using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Comparison;

namespace ElleRen.Actions.Tools
{
  /// <summary>
  /// Class that represents the action for the comparison.
  /// </summary>
  public class ComparisonAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ComparisonAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public ComparisonAction(CommandContext context)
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
      ComparisonChoiceForm choice = new ComparisonChoiceForm(mainForm, false, "", "");
      // The comparison window opens only when the choice dialog is confirmed; cancelling ends the
      // action.
      if (choice.ShowDialog(mainForm) == DialogResult.OK)
      {
        // The comparison window is not modal, so several comparison windows can be open at once.
        ComparisonForm form = new ComparisonForm(mainForm, this.Context.Project, choice.ResultSettings);
        form.MdiParent = mainForm;
        form.Show();
      }
    }
  }
}
