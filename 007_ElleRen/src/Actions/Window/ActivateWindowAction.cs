/*
 * Brings a given window to the front. A Form is activated directly, a MainFormChild through its
 * own Activate method, and any other window is ignored.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;

namespace ElleRen.Actions.Window
{
	public class ActivateWindowAction : ApplicationAction
	{
		private readonly IWin32Window window;

		public ActivateWindowAction(CommandContext context, IWin32Window form)
			: base(context)
		{
			this.window = form;
		}

		protected override void PerformAction()
		{
			var form = window as Form;
			if (form != null)
				form.Activate();
			else
			{
				var childForm = window as MainFormChild;
				if (childForm != null)
					childForm.Activate();
			}
		}
	}
}
