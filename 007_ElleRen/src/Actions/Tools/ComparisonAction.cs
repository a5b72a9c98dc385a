/*
 * Asks for comparison settings in a modal choice dialog. On OK it opens a comparison window as an
 * MDI child for the project with those settings.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Comparison;

namespace ElleRen.Actions.Tools {
	public class ComparisonAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="ComparisonAction"/> class.
		/// </summary>
		public ComparisonAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mdi = (MainForm)Context.Processor.MainApplicationForm;
			using (ComparisonChoiceForm choiceForm = new ComparisonChoiceForm(mdi, false, "", "")) {
				if (choiceForm.ShowDialog(mdi) == DialogResult.OK) {
					// The settings are read before the choice dialog is disposed; the comparison
					// window is not in the using block, so it stays open.
					ComparisonForm comparisonForm = new ComparisonForm(mdi, Context.Project, choiceForm.ResultSettings);
					comparisonForm.MdiParent = mdi;
					comparisonForm.Show();
				}
			}
		}
	}
}
