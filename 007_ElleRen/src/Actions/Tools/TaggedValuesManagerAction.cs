/*
 * Shows the tagged values dialog modally, owned by the main window, and disposes it on close; the
 * result is not used.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Lists.TaggedValues;

namespace ElleRen.Actions.Tools {
	public class TaggedValuesManagerAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="TaggedValuesManagerAction"/> class.
		/// </summary>
		public TaggedValuesManagerAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			using (TaggedValuesForm tagsForm = new TaggedValuesForm()) {
				tagsForm.Owner = mainForm;
				tagsForm.ShowDialog(mainForm);
			}
		}
	}
}
