/*
 * Shows the ID renumbering dialog for the current project. It is limited to the selected model
 * elements when a context selection provides a list, and given null otherwise.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.BatchTools;

namespace ElleRen.Actions.Tools {
	public class RenumberElementIdsAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="RenumberElementIdsAction"/> class.
		/// </summary>
		public RenumberElementIdsAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;

			List<IModelElement> selectedModelElements = null;
			if (Context.Processor.ContextSelection != null) {
				selectedModelElements = Context.Processor.ContextSelection.GetSelectedModelElements();
			}
			// The two branches differ only in the second argument; null covers both no context
			// selection and a selection returning no list, while an empty list is still passed as
			// a list.
			if (selectedModelElements == null) {
				using (IDsRenumberingForm renumberForm = new IDsRenumberingForm(Context.Project, null)) {
					renumberForm.ShowDialog(mainForm);
				}
			} else {
				using (IDsRenumberingForm renumberForm = new IDsRenumberingForm(Context.Project, selectedModelElements)) {
					renumberForm.ShowDialog(mainForm);
				}
			}
		}
	}
}
