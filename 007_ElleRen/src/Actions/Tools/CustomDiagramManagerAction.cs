/*
 * Keeps a single custom diagram manager window. If one is already open among the MDI children it
 * is activated; otherwise a new one is created for the project and shown as an MDI child.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.CustomDiagramCreation;

namespace ElleRen.Actions.Tools {
	public class CustomDiagramManagerAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="CustomDiagramManagerAction"/> class.
		/// </summary>
		public CustomDiagramManagerAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			// The lookup is by form type, so every open manager counts, whatever project it was
			// made for.
			if (!mainForm.FindAndActivateMdiChild(typeof(CustomDiagramManagerForm))) {
				CustomDiagramManagerForm formManager = new CustomDiagramManagerForm(mainForm, Context.Project);
				formManager.MdiParent = mainForm;
				formManager.Show();
			}
		}
	}
}
