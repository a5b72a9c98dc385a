/*
 * Sets ShowData to on, off or null on the items that are IConcreteErdEntity; other elements are
 * skipped, and undo gives each changed item its saved value back.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	public class ShowDataCommand : ShowPartSwitchCommand<IConcreteErdEntity>
	{
		public ShowDataCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IConcreteErdEntity item) => item.ShowData;

		protected override void Set(IConcreteErdEntity item, bool? value) => item.ShowData = value;
	}
}
