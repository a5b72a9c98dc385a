using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	/// <summary>
	/// Shows, hides or sets null the tagged values of the items' fields.
	/// </summary>
	public class FieldTaggedValuesSwitchCommand : ShowPartSwitchCommand<IConcreteDiagramElement>
	{
		public FieldTaggedValuesSwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IConcreteDiagramElement item) => item.ShowFieldTaggedValues;

		protected override void Set(IConcreteDiagramElement item, bool? value) => item.ShowFieldTaggedValues = value;
	}
}
