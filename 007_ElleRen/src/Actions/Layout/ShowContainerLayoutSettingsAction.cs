/*
 * Opens the container layout settings dialog for the selected containers. On OK it returns the
 * dialog's change command; on cancel it returns null.
 */
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Containers;

namespace ElleRen.Actions.Layout {
	public class ShowContainerLayoutSettingsAction : CommandBuilderAction {
		public ShowContainerLayoutSettingsAction(CommandContext context) : base(context) { }

		public override Command BuildCommand() {
			// Selected elements that are not containers are dropped, and their base elements are
			// what the dialog edits; the list can be empty.
			using (ContainerLayoutSettingsForm form = new ContainerLayoutSettingsForm(Context.GetSelectedElements().Where(x => x.IsContainer).Select(x => x.BaseElement).ToList())) {
				form.Owner = Context.Processor.MainApplicationForm as Form;
				if (form.ShowDialog() == DialogResult.OK) {
					return form.GetChangesCommand();
				}
				return null;
			}
		}
	}
}
