/*
 * Lists the templates of DiagramTemplateLibrary.Default in a two-column list and runs application
 * commands on the selected one. A double-click or the Open button passes the template's Uid to
 * OpenDiagramTemplate, and the Add button passes the whole link to AddDiagramByTemplate. Both
 * paths go through Run, which executes on the MDI parent's ApplicationProcessor only when exactly
 * one row is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Actions;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DiagramTemplates;

namespace ElleRen.Forms
{
	/// <summary>
	/// Window of the diagram templates of the profile's template library: a template opens for
	/// editing, or a new diagram of the project is made from it.
	/// </summary>
	public class DiagramTemplateManagerForm : MainFormChild
	{
		private readonly ListView templatesListView;

		public override string LocalizedFormName => "DiagramTemplateManagerForm";

		public DiagramTemplateManagerForm(MainForm mainForm, Project project)
			: base(mainForm)
		{
			// MultiSelect is off, so Run's single-selection check fails only when nothing is
			// selected.
			templatesListView = new ListView { Name = "templatesListView", Dock = DockStyle.Fill, FullRowSelect = true, MultiSelect = false, View = View.Details };
			templatesListView.Columns.Add("##Name", 240);
			templatesListView.Columns.Add("##DiagramType", 200);
			templatesListView.DoubleClick += (s, e) => Run(DialogCommandCatalog.OpenDiagramTemplate, link => link.Uid);
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
			var openButton = new Button { Name = "openButton", Text = "##OpenTemplate", AutoSize = true };
			openButton.Click += (s, e) => Run(DialogCommandCatalog.OpenDiagramTemplate, link => link.Uid);
			// Without a project there is nothing to add a diagram to, so the button starts
			// disabled and is never enabled here.
			var addButton = new Button { Name = "addDiagramButton", Text = "##AddDiagram", AutoSize = true, Enabled = project != null };
			addButton.Click += (s, e) => Run(DiagramCreationCommandCatalog.AddDiagramByTemplate, link => link);
			buttons.Controls.AddRange(new Control[] { openButton, addButton });
			Controls.Add(templatesListView);
			Controls.Add(buttons);
			ClientSize = new Size(480, 400);
			Name = "DiagramTemplateManagerForm";
			Text = "##DiagramTemplates";
			// Each row keeps its DiagramTemplateLink in Tag; Run reads it back from there.
			foreach (DiagramTemplateLink link in DiagramTemplateLibrary.Default.Templates)
				templatesListView.Items.Add(new ListViewItem(new[] { link.Name, link.DiagramType }) { Tag = link });
		}

		/// <summary>
		/// Runs the command on the selected template; nothing is run without a selection.
		/// </summary>
		private void Run(CommandDefinition command, Func<DiagramTemplateLink, object> argument)
		{
			// The Tag type test also skips rows that carry no link.
			if (templatesListView.SelectedItems.Count == 1 && templatesListView.SelectedItems[0].Tag is DiagramTemplateLink link)
				MdiParent.ApplicationProcessor.Execute(command, new CommandArgument(argument(link)));
		}
	}
}
