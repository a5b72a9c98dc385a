using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	/// <summary>
	/// Shows, hides or sets null the association attributes of the items that have them.
	/// </summary>
	public class AssociationAttributesSwitchCommand : ShowPartSwitchCommand<IConcreteElementWithAdditionalAttributes>
	{
		public AssociationAttributesSwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IConcreteElementWithAdditionalAttributes item) => item.ShowAssociationAttributes;

		protected override void Set(IConcreteElementWithAdditionalAttributes item, bool? value) => item.ShowAssociationAttributes = value;
	}
}
