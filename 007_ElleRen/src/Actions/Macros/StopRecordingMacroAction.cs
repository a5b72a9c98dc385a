/*
 * Stops the current recorder and asks for a macro name. Given a name, it stores the recorded macro
 * in the project. The recorder is cleared once stopped, whether or not the macro was kept.
 */
using System.Windows.Forms;
using GarreTix.Controls.CommonDialogs;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Macros;

namespace ElleRen.Actions.Macros {
	public class StopRecordingMacroAction : ApplicationAction {
		public override bool IsRecordable {
			get { return false; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StopRecordingMacroAction"/> class.
		/// </summary>
		public StopRecordingMacroAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			if (this.Context.Processor.MacroRecorder != null) {
				this.Context.Processor.MacroRecorder.Stop();
				string macroName = InputForm.ShowLocalizedInputBox(Context.Processor.MainApplicationForm, "MacroNameTitle", "MacroName");
				// A null name means the input box was cancelled, and the recorded macro is
				// discarded.
				if (macroName != null) {
					MacroProgram macro = Context.Processor.MacroRecorder.Macro;
					macro.Name = macroName;
					// With no open project the named macro is dropped as well.
					if (Context.Project != null) {
						Context.Project.Macros.Add(macro);
					}
				}

				// Clearing the recorder ends recording.
				this.Context.Processor.MacroRecorder = null;
			}
		}
	}
}
