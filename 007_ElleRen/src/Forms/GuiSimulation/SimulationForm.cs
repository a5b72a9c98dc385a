using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms.GuiSimulation
{
	/// <summary>
	/// Window of a running GUI simulation: it hosts a GuiSimulationControl that plays the diagram
	/// and sizes this window to the simulated one.
	/// </summary>
	public class SimulationForm : Form
	{
		private static readonly List<SimulationForm> openWindows = new List<SimulationForm>();

		private readonly GuiSimulationControl simulationControl;

		public SimulationForm(Diagram diagram)
		{
			simulationControl = new GuiSimulationControl { Dock = DockStyle.Fill };
			Controls.Add(simulationControl);
			// The control sizes this form from the diagram, so it is on the form first.
			simulationControl.Diagram = diagram;
			openWindows.Add(this);
		}

		/// <summary>
		/// Closes every simulation window that is open.
		/// </summary>
		public static void CloseAllWindows()
		{
			foreach (SimulationForm form in openWindows.ToList())
				form.Close();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			openWindows.Remove(this);
			base.OnFormClosed(e);
		}
	}
}
