/*
 * Replays the recorder's macro against the command processor and skips quietly when no recorder is
 * present; the action itself is marked not recordable.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Macros;

public class ReplayMacroAction(CommandContext context)
			: ApplicationAction(context)
{
	public override bool IsRecordable => false;

	protected override void PerformAction()
	{
		if (this.Context.Processor.MacroRecorder != null)
			this.Context.Processor.MacroRecorder.Replay(this.Context.Processor);
	}
}
