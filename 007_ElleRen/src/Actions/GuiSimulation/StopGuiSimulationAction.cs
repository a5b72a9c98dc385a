using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Diagrams.Wireframing;
using ElleRen.Core.Projecting;
using ElleRen.Forms.GuiSimulation;
using System.Linq;

namespace ElleRen.Actions.GuiSimulation
{
	public class StopGuiSimulationAction : ApplicationAction
	{
		public StopGuiSimulationAction(CommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Ends a running GUI simulation by closing all simulation windows. It acts only when the
		/// active diagram is a wireframing diagram or contains a ConcreteWindow; with no active
		/// diagram, or any other diagram, nothing is closed.
		/// </summary>
		protected override void PerformAction()
		{
			var activeDiagram = Context.Diagram;
			if (activeDiagram != null)
			{
				var firstElement = activeDiagram.AllElements.FirstOrDefault(x => x is ConcreteWindow);
				if ((activeDiagram is IWireframingDiagram) || (firstElement != null))
				{
					SimulationForm.CloseAllWindows();
				}
			}
		}
	}
}
