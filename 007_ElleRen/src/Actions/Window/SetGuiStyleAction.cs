/*
 * Applies the GUI style chosen at construction to the main application form. Nothing happens when
 * there is no main form.
 */
using GarreTix.Common.Gui;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Window
{
	public class SetGuiStyleAction : ApplicationAction
	{
		private GuiStyle guiStyle;

		public SetGuiStyleAction(CommandContext context, GuiStyle guiStyle)
			: base(context)
		{
			this.guiStyle = guiStyle;
		}

		protected override void PerformAction()
		{
			if (Context.Processor.MainApplicationForm != null)
			{
				var form = Context.Processor.MainApplicationForm;
				form.SetGuiStyle(guiStyle);
			}
		}
	}
}
