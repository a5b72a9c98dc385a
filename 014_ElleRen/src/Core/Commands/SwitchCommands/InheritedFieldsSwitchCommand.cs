using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	/// <summary>
	/// Shows, hides or sets null the inherited fields of the items that have them.
	/// </summary>
	public class InheritedFieldsSwitchCommand : ShowPartSwitchCommand<IConcreteElementWithInheritance>
	{
		public InheritedFieldsSwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IConcreteElementWithInheritance item) => item.ShowInheritedFields;

		protected override void Set(IConcreteElementWithInheritance item, bool? value) => item.ShowInheritedFields = value;
	}
}
