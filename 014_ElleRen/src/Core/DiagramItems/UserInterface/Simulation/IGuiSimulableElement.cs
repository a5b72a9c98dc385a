/*
 * Declares a simulated GUI element with settable bounds and read-only Draggable and hover-style
 * flags. It has handlers for double-click and for mouse down, move and up, each given a location
 * and a button. It also has key down and key up handlers that take WinForms Keys, and a default
 * action, and every handler receives the simulation context.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Core.DiagramItems.UserInterface.Simulation
{
	public interface IGuiSimulableElement
	{
		RectangleF Bounds { get; set; }

		bool Draggable { get; }

		bool SupportAutoHoverStyle { get; }

		void DoubleClick(SimulationContext context, PointF location, GuiSimulationMouseButton button);

		void MouseDown(SimulationContext context, PointF location, GuiSimulationMouseButton button);

		void MouseMove(SimulationContext context, PointF location, GuiSimulationMouseButton button);

		void MouseUp(SimulationContext context, PointF location, GuiSimulationMouseButton button);

		void KeyDown(SimulationContext context, Keys keys);

		void KeyUp(SimulationContext context, Keys keys);

		void DoDefaultAction(SimulationContext simulationContext);
	}
}
