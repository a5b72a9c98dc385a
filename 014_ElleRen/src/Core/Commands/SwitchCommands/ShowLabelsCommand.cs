using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	/// <summary>
	/// Shows, hides or sets null the labels of the items that have optional labels.
	/// </summary>
	public class ShowLabelsCommand : ShowPartSwitchCommand<IElementWithOptionalLabels>
	{
		public ShowLabelsCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IElementWithOptionalLabels item) => item.ShowLabels;

		protected override void Set(IElementWithOptionalLabels item, bool? value) => item.ShowLabels = value;
	}
}
