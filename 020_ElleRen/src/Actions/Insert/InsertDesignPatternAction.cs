using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Dialogs.DesignPatterns;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.Special;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions.Insert
{
  /// <summary>
  /// Class that represents the action for inserting a design pattern.
  /// </summary>
  public class InsertDesignPatternAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="InsertDesignPatternAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public InsertDesignPatternAction(CommandContext context)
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
      DesignPatternsForm form = new DesignPatternsForm(this.Context.Diagram);
      if (form.ShowDialog(Context.Processor.MainApplicationForm) == DialogResult.OK)
      {
        // The active window is repainted only when the dialog is confirmed, since only then may
        // the diagram have changed.
        this.Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
      }
    }
  }
}
