/*
 * Starts a GUI simulation for the active diagram. A wireframing diagram, or any diagram that
 * contains a ConcreteWindow, is simulated directly. A screen flow diagram is simulated through the
 * first wireframing diagram associated with its start screen.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Diagrams.Wireframing;
using ElleRen.Core.DiagramItems.ScreenFlow;
using ElleRen.Core.Projecting;
using ElleRen.Forms.GuiSimulation;
using System.Linq;

namespace ElleRen.Actions.GuiSimulation
{
	public class StartGuiSimulationAction : ApplicationAction
	{
		public StartGuiSimulationAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			var activeDiagram = Context.Diagram;
			if (activeDiagram != null)
			{
				var firstElement = activeDiagram.AllElements.FirstOrDefault(x => x is ConcreteWindow);
				// Either condition is enough: a wireframing diagram is simulated even with no
				// ConcreteWindow, and a diagram of another kind is simulated if it holds a
				// ConcreteWindow.
				if ((activeDiagram is IWireframingDiagram) || (firstElement != null))
				{
					// Existing simulation windows are closed before a new one opens.
					SimulationForm.CloseAllWindows();
					var form = new SimulationForm(activeDiagram);
					form.Show();
				}
				else if (activeDiagram is ScreenFlowDiagram)
				{
					// Open simulations close here even when no start screen or wireframe is found
					// below, so the action can end with no simulation running.
					SimulationForm.CloseAllWindows();
					// The start screen is the first ConcreteScreen that has at least one
					// relationship passing this filter; null when none does.
					var startScreen = activeDiagram.AllElements.OfType<ConcreteScreen>().Where(x => x.Relationships.Any(b => b.ToItem != b)).FirstOrDefault();
					if (startScreen != null && startScreen.ModelElement.AssociatedDiagrams.Any(x => x is IWireframingDiagram))
					{
						var diagram = startScreen.ModelElement.AssociatedDiagrams.Where(x => x is IWireframingDiagram).FirstOrDefault();
						var form = new SimulationForm(diagram);
						form.Show();
					}
				}
			}
		}
	}
}
