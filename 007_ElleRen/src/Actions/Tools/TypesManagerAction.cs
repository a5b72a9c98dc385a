/*
 * Opens the types dialog modally over the main window for the project's type manager, and disposes
 * it on close.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Lists;

namespace ElleRen.Actions.Tools {
	public class TypesManagerAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="TypesManagerAction"/> class.
		/// </summary>
		public TypesManagerAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			// Without an open project there is no type manager, so the action returns before any
			// dialog is built.
			if (Context.Project == null) return;
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			using (TypesForm typesForm = new TypesForm(Context.Project.TypeManager)) {
				typesForm.ShowDialog(mainForm);
			}
		}
	}
}
