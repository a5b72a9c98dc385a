/*
 * Same layout as the three-state base: a nullable turnOn target where null counts as a third
 * state, plus a map from each element to a nullable value.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Switching
{
	public abstract class NullableSwitchGroupCommand : GroupCommand<IConcreteDiagramElement>
	{
		protected Boolean? turnOn;
		protected Dictionary<IConcreteDiagramElement, Boolean?> savedValues = new Dictionary<IConcreteDiagramElement, Boolean?>();

		public NullableSwitchGroupCommand(List<IConcreteDiagramElement> items, Boolean? turnOn) : base(items) 
		{
			this.turnOn = turnOn;
		}
	}
}
