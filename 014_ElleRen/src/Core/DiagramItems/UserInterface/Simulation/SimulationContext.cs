using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.ScreenFlow;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UserInterface.Simulation
{
	/// <summary>
	/// State of a running GUI simulation that the simulated elements and the simulation view share:
	/// the element under the mouse, the pressed and the focused one, the screen-flow interactions and
	/// the context menus of the shown diagram. Elements ask the view for a text box or an action
	/// through its events.
	/// </summary>
	public class SimulationContext
	{
		public Form Form { get; set; }

		public IConcreteDiagramElement HoverElement { get; set; }

		public IConcreteDiagramElement PressedElement { get; set; }

		public IGuiSimulableElement FocusedElement { get; set; }

		/// <summary>
		/// Interaction flows keyed by the uid of the element that starts them.
		/// </summary>
		public ILookup<string, Flow> MouseInteractions { get; set; }

		public List<ConcreteContextMenu> ContextMenus { get; set; } = new List<ConcreteContextMenu>();

		public event EventHandler<SimulationTextBoxRequestedEventArgs> TextBoxRequestedEventHandler;

		public event EventHandler<PerformActionEventArgs> PerformActionEventHandler;

		/// <summary>
		/// Asks the view to show its text box over the given bounds, holding the element's name.
		/// </summary>
		public void ShowTextBox(IConcreteDiagramElement element, RectangleF textBoxBounds)
		{
			TextBoxRequestedEventHandler?.Invoke(this, new SimulationTextBoxRequestedEventArgs(element, textBoxBounds, element.Name));
		}

		/// <summary>
		/// Asks the view to run the click action (the screen flow) of the given element.
		/// </summary>
		public void PerformAction(IConcreteDiagramElement element)
		{
			PerformActionEventHandler?.Invoke(this, new PerformActionEventArgs(element));
		}
	}
}
