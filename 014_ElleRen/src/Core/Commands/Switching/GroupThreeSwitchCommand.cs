/*
 * Base for group commands on diagram elements whose target is a three-state value of true, false
 * or null, with a map from each element to a nullable value for saving.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching
{
	public abstract class GroupThreeSwitchCommand : GroupCommand<IConcreteDiagramElement>
	{
		protected Boolean? value;
		protected Dictionary<IConcreteDiagramElement, Boolean?> savedValues = new Dictionary<IConcreteDiagramElement, Boolean?>();

		public GroupThreeSwitchCommand(List<IConcreteDiagramElement> items, Boolean? value) : base(items) 
		{
			this.value = value;
		}
	}
}
