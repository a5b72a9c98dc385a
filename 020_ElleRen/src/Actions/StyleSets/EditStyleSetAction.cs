using System.Windows.Forms;

using GarreTix.Common.Globalization;

using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Dialogs.Styles;

namespace ElleRen.Actions.StyleSets
{
	/// <summary>
	/// Represents an action that changes the application state.
	/// </summary>
	public class EditStyleSetAction : ApplicationAction
	{
		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public EditStyleSetAction(CommandContext context) : base(context)
		{
		}

		/// <summary>
		/// Performs the action.
		/// </summary>
		protected override void PerformAction()
		{
			if (Context.Project == null)
			{
				return;
			}

			// The editor opens only when the host form is the concrete MainForm.
			if (Context.Processor.MainApplicationForm is MainForm)
			{
				StyleSetEditorForm f = new StyleSetEditorForm(Context.Project.StyleSet, false, false);

				f.ShowDialog();

				// Only OK replaces the project's style set; the change is not recorded as a
				// command.
				if (f.DialogResult == DialogResult.OK)
				{
					Context.Project.StyleSet = f.EditedStyleSet;

					// Only the canvas is repainted here, unlike the load and default actions,
					// which invalidate the active window.
					if (Context.Processor.Canvas != null)
					{
						Context.Processor.Canvas.Invalidate();
					}
				}
			}
		}
	}
}
