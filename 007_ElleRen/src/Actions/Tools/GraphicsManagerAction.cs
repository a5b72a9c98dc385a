/*
 * Shows the graphics dialog modally, owned by the main window, and disposes it on close; its
 * result is ignored.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Lists;

namespace ElleRen.Actions.Tools {
	public class GraphicsManagerAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="GraphicsManagerAction"/> class.
		/// </summary>
		public GraphicsManagerAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			using (GraphicsForm graphicsForm = new GraphicsForm(false)) {
				graphicsForm.Owner = mainForm;
				graphicsForm.ShowDialog(mainForm);
			}
		}
	}
}
