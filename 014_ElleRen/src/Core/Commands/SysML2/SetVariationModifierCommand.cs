/*
 * Command that sets the variation flag on a usage. It keeps the previous flag so undo can restore
 * it, and redo applies the new flag again without reading the current one.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SysML2
{
	public class SetVariationModifierCommand : ChangeTrackedCommand
	{
		private readonly ISysMLUsage sysmlUsage;
		private bool oldVariation;
		private bool newVariation;

		public ISysMLUsage SysMLUsage { get { return sysmlUsage; } }

		public SetVariationModifierCommand(ISysMLUsage sysmlUsage, bool variation) : base(sysmlUsage) 
		{ 
			this.sysmlUsage = sysmlUsage;
			this.newVariation = variation;
		}

		protected override void SpecificExecute()
		{
			// Example: the flag is false and the command is built with true. Execute saves false
			// and sets true, undo sets false, and redo sets true.
			this.oldVariation = sysmlUsage.IsVariation;
            sysmlUsage.IsVariation = newVariation;
		}

		protected override void SpecificUndo()
		{
            sysmlUsage.IsVariation = oldVariation;
		}

		protected override void SpecificRedo()
		{
            sysmlUsage.IsVariation = newVariation;
		}
	}
}
