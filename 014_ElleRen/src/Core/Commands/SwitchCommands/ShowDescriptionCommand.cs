/*
 * Sets ShowDescription on the items that implement IDescribedElement and refreshes each one's
 * layout; other elements are skipped, and undo restores the value each changed item had.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	public class ShowDescriptionCommand : ShowPartSwitchCommand<IDescribedElement>
	{
		public ShowDescriptionCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IDescribedElement item) => item.ShowDescription;

		protected override void Set(IDescribedElement item, bool? value) => item.ShowDescription = value;
	}
}
