using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	/// <summary>
	/// Shows, hides or sets null the sequence number of the items that have one.
	/// </summary>
	public class ShowSequenceNumberCommand : ShowPartSwitchCommand<IElementWithSequenceNumber>
	{
		public ShowSequenceNumberCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IElementWithSequenceNumber item) => item.ShowSequenceNumber;

		protected override void Set(IElementWithSequenceNumber item, bool? value) => item.ShowSequenceNumber = value;
	}
}
