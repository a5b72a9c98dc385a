/*
 * Opens the macro editor as a modal dialog over the main window for the macro held by the
 * processor's recorder, and does nothing when there is no recorder.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.Macro;

namespace ElleRen.Actions.Macros;

public class EditCurrentMacroAction(CommandContext context)
			: ApplicationAction(context)
{
	public override bool IsRecordable => false;

	protected override void PerformAction()
	{
		if (this.Context.Processor.MacroRecorder != null)
		{
			using MacroForm form = new(this.Context.Processor.MacroRecorder.Macro);
			form.ShowDialog(this.Context.Processor.MainApplicationForm);
		}
	}
}
