/*
 * Opens the change history window for the most specific item in context: the selected element's
 * model element, else the diagram, else the context folder.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.ChangeTracking;
using System.Windows.Forms;
namespace ElleRen.Actions
{
	public class ShowChangesAction : ApplicationAction
	{
		public ShowChangesAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			// An already open changes window is only activated; it is not switched to the new
			// context.
			if (!mainForm.FindAndActivateMdiChild(typeof(ChangesForm)))
			{
				IChangeTrackingPrincipal principal = null;
				principal = Context.Element == null ? null : Context.Element.ModelElement;
				if (principal == null)
					principal = Context.Diagram;

				if (principal == null)
					principal = Context.ContextFolder;

				new ChangesForm(mainForm, principal) { MdiParent = mainForm }.Show();
			}
		}
	}
}
