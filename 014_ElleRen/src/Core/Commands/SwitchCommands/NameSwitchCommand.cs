using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	/// <summary>
	/// Shows, hides or sets null the name of the items.
	/// </summary>
	public class NameSwitchCommand : ShowPartSwitchCommand<IConcreteDiagramElement>
	{
		public NameSwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IConcreteDiagramElement item) => item.ShowName;

		protected override void Set(IConcreteDiagramElement item, bool? value) => item.ShowName = value;
	}
}
