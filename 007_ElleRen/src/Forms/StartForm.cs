/*
 * Shows the start page: three buttons and the list of recent projects, all created in code at
 * fixed positions. The list holds ProjectFileItem objects and shows their Name. It is refilled
 * from RecentProjectManager both at construction and each time the form is activated. Every action
 * hands the actual opening or creating to ProjectHelper with the owning MainForm.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElleRen.AppTutorial;
using ElleRen.AppTutorial.Wrappers;
using ElleRen.Core;
using ElleRen.Properties;

namespace ElleRen.Forms
{
	/// <summary>
	/// The start page: makes a new project, opens one from a file, the example project or one of
	/// the recently opened projects (as many as the RecentFilesInStartPage setting allows).
	/// </summary>
	public class StartForm : MainFormChild, ITutorialTargetContext
	{
		private readonly Button newProjectButton;
		private readonly Button openProjectButton;
		private readonly Button exampleProjectButton;
		private readonly Label recentProjectsLabel;
		private readonly ListBox recentProjectsListBox;

		public override string LocalizedFormName => "StartForm";

		public StartForm(MainForm mainForm)
			: base(mainForm)
		{
			newProjectButton = new Button { Name = TutorialControls.NewProjectButton, Text = "##NewProject", Location = new Point(20, 20), Size = new Size(160, 30) };
			openProjectButton = new Button { Name = "OpenProjectButton", Text = "##OpenProject", Location = new Point(20, 56), Size = new Size(160, 30) };
			exampleProjectButton = new Button { Name = "ExampleProjectButton", Text = "##ExampleProject", Location = new Point(20, 92), Size = new Size(160, 30) };
			recentProjectsLabel = new Label { Name = "recentProjectsLabel", Text = "##RecentProjects", AutoSize = true, Location = new Point(200, 20) };
			// IntegralHeight is off so that the anchored list can take any height as the form is
			// resized, rather than snapping to whole rows.
			recentProjectsListBox = new ListBox { Name = "recentProjectsListBox", DisplayMember = nameof(ProjectFileItem.Name), IntegralHeight = false, Location = new Point(200, 42), Size = new Size(420, 455) };
			recentProjectsListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			newProjectButton.Click += NewProjectButton_Click;
			openProjectButton.Click += OpenProjectButton_Click;
			exampleProjectButton.Click += ExampleProjectButton_Click;
			recentProjectsListBox.DoubleClick += RecentProjectsListBox_DoubleClick;
			Controls.AddRange(new Control[] { newProjectButton, openProjectButton, exampleProjectButton, recentProjectsLabel, recentProjectsListBox });
			ClientSize = new Size(642, 517);
			Name = "StartForm";
			Text = "##StartPage";
			BindRecentProjects();
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// Refilling on every activation brings in projects that were opened or removed from
			// the recent list while another window was active.
			BindRecentProjects();
		}

		private void BindRecentProjects()
		{
			recentProjectsListBox.Items.Clear();
			// Take caps the list at the setting's count. A setting of zero or less shows no
			// projects at all.
			foreach (ProjectFileItem item in RecentProjectManager.Default.Items.Take(Settings.Default.RecentFilesInStartPage))
				recentProjectsListBox.Items.Add(item);
		}

		private void NewProjectButton_Click(object sender, EventArgs e)
		{
			ProjectHelper.NewProject(MainForm);
		}

		/// <summary>
		/// Event handlers must return void, so the handler is async void and the form stays
		/// responsive while the project opens.
		/// </summary>
		private async void OpenProjectButton_Click(object sender, EventArgs e)
		{
			await ProjectHelper.OpenProjectAsync(MainForm);
		}

		private async void ExampleProjectButton_Click(object sender, EventArgs e)
		{
			// The example project lives as a fixed file name inside the application's examples
			// folder on the local computer.
			string fileName = Path.Combine(ApplicationPaths.Instance.ExamplesPath, "ApplicationStore.simp");
			await ProjectHelper.OpenProjectAsync(MainForm, new GarreTixPath(PathKind.LocalComputer, fileName));
		}

		private async void RecentProjectsListBox_DoubleClick(object sender, EventArgs e)
		{
			// A double-click that leaves no item selected, for example on the empty area below the
			// items, opens nothing.
			if (recentProjectsListBox.SelectedItem is ProjectFileItem item)
				await ProjectHelper.OpenProjectAsync(MainForm, item.FileName);
		}

		public ITutorialTargetContext GetTutorialTargetContext(string name)
		{
			// The start page has no nested tutorial contexts.
			return null;
		}

		/// <summary>
		/// The new project button is the tutorial's first target.
		/// </summary>
		public ITutorialTarget GetTutorialTarget(string name)
		{
			// Every other target name gives null.
			return name == TutorialControls.NewProjectButton ? new ControlWrapper(newProjectButton) : null;
		}
	}
}
