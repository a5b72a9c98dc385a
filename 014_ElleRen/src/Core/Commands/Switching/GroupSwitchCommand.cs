/*
 * Base for group commands on diagram elements that hold one boolean target value and a map from
 * each element to a boolean for keeping earlier values.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching
{
	public abstract class GroupSwitchCommand : GroupCommand<IConcreteDiagramElement>
	{
		protected bool turnOn;
		protected Dictionary<IConcreteDiagramElement, bool> savedValues = new Dictionary<IConcreteDiagramElement, bool>();

		public GroupSwitchCommand(List<IConcreteDiagramElement> items, bool turnOn) : base(items) 
		{
			this.turnOn = turnOn;
		}
	}
}
