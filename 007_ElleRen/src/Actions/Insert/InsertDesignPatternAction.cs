/*
 * Shows the design pattern browser for the current diagram as a modal dialog owned by the main
 * window. Only when the user confirms with OK is the active window invalidated, so that it is
 * redrawn.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.DesignPatterns;

namespace ElleRen.Actions.Insert {
	public class InsertDesignPatternAction : ApplicationAction {
		public InsertDesignPatternAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			using (DesignPatternsForm designPatternsForm = new DesignPatternsForm(Context.Diagram, Context)) {
				designPatternsForm.Owner = Context.Processor.MainApplicationForm as Form;
				if (designPatternsForm.ShowDialog(Context.Processor.MainApplicationForm) == DialogResult.OK) {
					Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
				}
			}
		}
	}
}
