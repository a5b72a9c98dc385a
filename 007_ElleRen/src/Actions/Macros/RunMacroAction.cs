/*
 * Runs a macro through the processor. The macro is given directly or loaded from a link when the
 * action is created.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Macros;

namespace ElleRen.Actions.Macros {
	public class RunMacroAction : ApplicationAction {
		private MacroProgram macroProgram;

		/// <summary>
		/// Reports itself as not recordable, like the other macro actions.
		/// </summary>
		public override bool IsRecordable {
			get { return false; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RunMacroAction"/> class.
		/// </summary>
		public RunMacroAction(CommandContext context, MacroProgram macroProgram) : base(context) {
			this.macroProgram = macroProgram;
		}

		/// <summary>
		/// Any argument that is neither a program nor a link leaves the program null, and then the
		/// action does nothing.
		/// </summary>
		public RunMacroAction(CommandContext context, object macroProgramOrMacroLink) : base(context) {
			if (macroProgramOrMacroLink is MacroProgram) {
				this.macroProgram = (MacroProgram)macroProgramOrMacroLink;
			} else if (macroProgramOrMacroLink is MacroLink) {
				MacroLink macroLink = (MacroLink)macroProgramOrMacroLink;
				// The macro is loaded at construction time; if loading yields null, running is
				// skipped.
				this.macroProgram = macroLink.LoadMacro();
			}
		}

		protected override void PerformAction() {
			if (this.macroProgram != null) {
				Context.Processor.RunMacro(this.macroProgram);
			}
		}
	}
}
