/*
 * Sets ShowFieldDescription to on, off or null on IConcreteErdEntity items, a flag separate from
 * ShowData on the same type; undo restores each changed item's saved value.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	public class ShowFieldDescriptionCommand : ShowPartSwitchCommand<IConcreteErdEntity>
	{
		public ShowFieldDescriptionCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IConcreteErdEntity item) => item.ShowFieldDescription;

		protected override void Set(IConcreteErdEntity item, bool? value) => item.ShowFieldDescription = value;
	}
}
