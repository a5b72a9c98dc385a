using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	/// <summary>
	/// Shows, hides or sets null the names of the items' super elements.
	/// </summary>
	public class SuperElementsNamesSwitchCommand : ShowPartSwitchCommand<IConcreteElementWithInheritance>
	{
		public SuperElementsNamesSwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IConcreteElementWithInheritance item) => item.ShowSuperElementsNames;

		protected override void Set(IConcreteElementWithInheritance item, bool? value) => item.ShowSuperElementsNames = value;
	}
}
