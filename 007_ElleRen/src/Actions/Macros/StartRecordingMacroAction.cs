/*
 * Puts a new recorder bound to the processor in place and starts it; a recorder already set is
 * replaced without being stopped.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Macros;

namespace ElleRen.Actions.Macros {
	public class StartRecordingMacroAction : ApplicationAction {
		public override bool IsRecordable {
			get { return false; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StartRecordingMacroAction"/> class.
		/// </summary>
		public StartRecordingMacroAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			// The recorder is assigned before Start, so the processor holds it while recording
			// runs.
			this.Context.Processor.MacroRecorder = new MacroRecorder(this.Context.Processor);
			this.Context.Processor.MacroRecorder.Start();
		}
	}
}
