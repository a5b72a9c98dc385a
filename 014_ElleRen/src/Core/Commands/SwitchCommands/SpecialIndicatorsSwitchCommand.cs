using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	/// <summary>
	/// Shows, hides or sets null the special indicators of the items.
	/// </summary>
	public class SpecialIndicatorsSwitchCommand : ShowPartSwitchCommand<IConcreteDiagramElement>
	{
		public SpecialIndicatorsSwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IConcreteDiagramElement item) => item.ShowSpecialIndicators;

		protected override void Set(IConcreteDiagramElement item, bool? value) => item.ShowSpecialIndicators = value;
	}
}
