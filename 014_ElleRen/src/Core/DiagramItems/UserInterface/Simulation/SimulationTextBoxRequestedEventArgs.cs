/*
 * Event data that SimulationContext.ShowTextBox raises: the element, the bounds where the view
 * should place its text box, and the starting text, which is the element's name.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UserInterface.Simulation
{
	public class SimulationTextBoxRequestedEventArgs : EventArgs
	{
		public SimulationTextBoxRequestedEventArgs(IConcreteDiagramElement element, RectangleF textBoxBounds, string text)
		{
			Element = element;
			TextBoxBounds = textBoxBounds;
			Text = text;
		}

		public IConcreteDiagramElement Element { get; }

		public RectangleF TextBoxBounds { get; }

		public string Text { get; }
	}
}
