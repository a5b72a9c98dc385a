using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	/// <summary>
	/// Shows, hides or sets null the fields of the items.
	/// </summary>
	public class FieldsSwitchCommand : ShowPartSwitchCommand<IConcreteDiagramElement>
	{
		public FieldsSwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IConcreteDiagramElement item) => item.ShowFields;

		protected override void Set(IConcreteDiagramElement item, bool? value) => item.ShowFields = value;
	}
}
