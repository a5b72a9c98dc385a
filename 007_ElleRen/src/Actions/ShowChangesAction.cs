/*
 * Shows the change history of the current context in an MDI child window of the main form. An open
 * ChangesForm for the same item is activated instead of opening another.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core;
using ElleRen.Forms;
using ElleRen.Core.ChangeTracking;

namespace ElleRen.Actions
{
	public class ShowChangesAction : ApplicationAction
	{
		public ShowChangesAction(CommandContext context)
			: base(context)
		{ }

		protected override void PerformAction()
		{
			MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
			IChangeTrackingPrincipal changeItem = Context.Element?.ModelElement;

			// The search compares against the element's model element, which may be null, before
			// the fallbacks below replace it.
			if (!mainForm.FindAndActivateMdiChild(
				x =>
				{
					ChangesForm form = x as ChangesForm;
					return form != null && form.ActiveItem == changeItem;
				}))
			{
				// Fallback order: the element's model element, then the diagram, then the context
				// folder.
				if (changeItem == null)
					changeItem = Context.Diagram;

				if (changeItem == null)
					changeItem = Context.ContextFolder;

				ChangesForm f = new ChangesForm(mainForm, changeItem);
				f.MdiParent = mainForm;
				f.Show();
			}
		}
	}
}
