using System;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Forms;

namespace ElleRen.RibbonDefinition.MenuPages
{
	/// <summary>
	/// The list of recent projects on the Open page, newest first; a click opens the project in
	/// the main window and raises ProjectOpen so that the page can close.
	/// </summary>
	public class RecentProjectsControl : UserControl
	{
		public delegate void ProjectOpenEventHandler(object sender, EventArgs e);

		public event ProjectOpenEventHandler ProjectOpen;

		private readonly ListBox list = new ListBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, IntegralHeight = false };

		public MainForm MainForm { get; set; }

		public RecentProjectsControl()
		{
			list.Format += (s, e) => e.Value = e.ListItem is ProjectFileItem item ? item.Name + "  (" + item.FileName?.FullName + ")" : e.Value;
			list.MouseClick += List_MouseClick;
			Controls.Add(list);
		}

		public void BindRecentProjects()
		{
			list.Items.Clear();
			list.Items.AddRange(RecentProjectManager.Default.Items.OrderByDescending(x => x.LastChanged).Cast<object>().ToArray());
		}

		private async void List_MouseClick(object sender, MouseEventArgs e)
		{
			int index = list.IndexFromPoint(e.Location);
			if (index < 0 || MainForm == null || !(list.Items[index] is ProjectFileItem item))
				return;
			await ProjectHelper.OpenProjectAsync(MainForm, item.FileName);
			ProjectOpen?.Invoke(this, EventArgs.Empty);
		}
	}
}
