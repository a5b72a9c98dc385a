using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	/// <summary>
	/// Shows, hides or sets null the empty compartments of the items.
	/// </summary>
	public class EmptyCompartmentsSwitchCommand : ShowPartSwitchCommand<IConcreteDiagramElement>
	{
		public EmptyCompartmentsSwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IConcreteDiagramElement item) => item.ShowEmptyCompartments;

		protected override void Set(IConcreteDiagramElement item, bool? value) => item.ShowEmptyCompartments = value;
	}
}
