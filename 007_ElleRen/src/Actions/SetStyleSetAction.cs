/*
 * Switches the current project to the named style set and refreshes the layout of every diagram
 * element so they pick up the new styles. It then updates the form's style panel and redraws the
 * active window.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Actions
{
	public class SetStyleSetAction : ApplicationAction
	{
		private string styleSetName;

		public SetStyleSetAction(CommandContext context, string styleSetName)
			: base(context)
		{
			this.styleSetName = styleSetName;
		}

		protected override void PerformAction()
		{
			MainForm form = Context.Processor.MainApplicationForm as MainForm;
			// Nothing happens unless the main form is a MainForm and a name was given.
			if(form != null && styleSetName != null)
			{
				Context.Project.StyleSet = AllStyleSets.Instance.GetStyleSet(styleSetName);
				Context.Project.GetAllDiagramElements().ForEach(x => x.RefreshLayout());
				
				form.UpdateStylePanel();
				form.InvalidateActiveWindow(false);
			}
		}
	}
}
