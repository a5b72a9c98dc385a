/*
 * Event data that SimulationContext.PerformAction raises, carrying the element whose click action
 * the view should run.
 */
using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UserInterface.Simulation
{
	public class PerformActionEventArgs : EventArgs
	{
		public PerformActionEventArgs(IConcreteDiagramElement element)
		{
			Element = element;
		}

		public IConcreteDiagramElement Element { get; }
	}
}
