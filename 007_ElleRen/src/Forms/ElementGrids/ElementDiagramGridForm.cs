using System;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms.ElementGrids
{
	/// <summary>
	/// Window of the element and diagram grid of a project.
	/// </summary>
	public class ElementDiagramGridForm : MainFormChild
	{
		private readonly ElementDiagramGrid elementDiagramGrid;

		public override string LocalizedFormName => "ElementDiagramGridForm";

		public ElementDiagramGridForm(MainForm mainForm, Project project)
			: base(mainForm)
		{
			elementDiagramGrid = new ElementDiagramGrid { Dock = DockStyle.Fill, Name = "elementDiagramGrid" };
			Controls.Add(elementDiagramGrid);
			ClientSize = new Size(580, 450);
			Name = "ElementDiagramGridForm";
			elementDiagramGrid.Project = project;
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// The window closes in an edition without the element grids, as the other grids do.
			if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.ElementGrid))
			{
				Enabled = false;
				BeginInvoke(new MethodInvoker(Close));
			}
			elementDiagramGrid.TryToUpdate();
		}
	}
}
