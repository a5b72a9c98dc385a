/*
 * Contract for diagram elements that take simulated GUI input: mouse down, move and up each get a
 * PointF location and a simulated button.
 */
using ElleRen.Core.DiagramEditing.Selections;
using ElleRen.Core.Projecting;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Core.DiagramItems.UserInterface
{
	public interface IGuiSimulableElement
	{
		bool SupportAutoHoverStyle { get; }
		void MouseDown(PointF location, GuiSimulationMouseButton button);
		void MouseMove(PointF location, GuiSimulationMouseButton button);
		void MouseUp(PointF location, GuiSimulationMouseButton button);
		/// <summary>
		/// Key events use Windows Forms Keys values.
		/// </summary>
		void KeyDown(Keys keys);
		void KeyUp(Keys keys);
	}
}
