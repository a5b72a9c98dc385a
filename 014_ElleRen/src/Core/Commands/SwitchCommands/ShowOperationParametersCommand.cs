using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
	/// <summary>
	/// Shows, hides or sets null the operation parameters of the items that have operations.
	/// </summary>
	public class ShowOperationParametersCommand : ShowPartSwitchCommand<IConcreteElementWithOperations>
	{
		public ShowOperationParametersCommand(List<IConcreteDiagramElement> items, bool? turnOn)
			: base(items, turnOn)
		{
		}

		protected override bool? Get(IConcreteElementWithOperations item) => item.ShowOperationParameters;

		protected override void Set(IConcreteElementWithOperations item, bool? value) => item.ShowOperationParameters = value;
	}
}
