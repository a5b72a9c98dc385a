using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Reports;

namespace ElleRen.Forms.FieldBrowser
{
	/// <summary>
	/// Window that lists the fields of all the project's model elements in a field browser grid,
	/// with the columns of a report when one is given. The list is read again each time the
	/// window is activated.
	/// </summary>
	public class FieldBrowserForm : MainFormChild
	{
		private readonly Project project;
		private readonly FieldBrowserGrid fieldGrid;

		public override string LocalizedFormName => "FieldBrowserForm";

		public FieldBrowserForm(MainForm mainForm, Project project)
			: this(mainForm, project, null)
		{
		}

		public FieldBrowserForm(MainForm mainForm, Project project, Report report)
			: base(mainForm)
		{
			this.project = project;
			fieldGrid = new FieldBrowserGrid { Dock = DockStyle.Fill, Name = "fieldGrid", MainForm = mainForm };
			if (report != null)
				fieldGrid.Report = report;
			Controls.Add(fieldGrid);
			ClientSize = new Size(642, 517);
			Name = "FieldBrowserForm";
			BindData();
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			BindData();
		}

		private void BindData()
		{
			fieldGrid.BindData(project.GetElements(true, true, true).SelectMany(x => x.GetAllNamedFields()).OfType<BaseField>().ToList());
		}
	}
}
