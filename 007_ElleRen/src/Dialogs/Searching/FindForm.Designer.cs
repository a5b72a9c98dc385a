using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Localization;
using ElleRen.Forms.Find;

namespace ElleRen.Dialogs.Searching;

using Properties = ElleRen.Properties;

public class FindForm : EnhancedForm, ILocalizable
{
	private BetterToolbar? mainToolbar;
	private Item? findButton,
		replaceButton;
	private Core.Projecting.Project project = null;
	private Core.Projecting.Diagram currentDiagram = null;
	private Core.Projecting.Folder currentFolder = null;
	private MainForm mainForm = null;
	private SearchOptionsControl searchOptionsControl1;
	/// <summary>
	/// Determines the searching Project
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Core.Projecting.Project Project
	{
		get { return project; }
		set
		{
			project = value;
			UpdateSearcher();
		}
	}
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Core.Projecting.Diagram CurrentDiagram
	{
		get { return currentDiagram; }
		set
		{
			currentDiagram = value;
			UpdateSearcher();
		}
	}
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Core.Projecting.Folder CurrentFolder
	{
		get { return currentFolder; }
		set
		{
			currentFolder = value;
			UpdateSearcher();
		}
	}
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public MainForm MainForm
	{
		get { return mainForm; }
		set { mainForm = value; }
	}
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bool IsReplaceMode
	{
		get { return isReplaceMode; }
		set
		{
			isReplaceMode = value;
			findButton.Checked = !isReplaceMode;
			replaceButton.Checked = isReplaceMode;
			searchOptionsControl1.AllowReplace = isReplaceMode;
		}
	}

	bool isReplaceMode = false;

	private IContainer components = null;

	/// <summary>
	/// Creates a new FindForm instance
	/// </summary>
	public FindForm(
		MainForm mainForm,
		Core.Projecting.Project project,
		Core.Projecting.Folder currentFolder,
		Core.Projecting.Diagram currentDiagram,
		bool replaceMode
	)
	{
		InitializeComponent();
		InitializeScalingAndTheme();
		var center = DrawingUtils.GetCenter(mainForm.Bounds);
		Location = new Point(
			center.X - Width / 2,
			center.Y - Height / 2
		);
		InitializeToolbar();
		this.mainForm = mainForm;
		this.project = project;
		this.currentDiagram = currentDiagram;
		this.currentFolder = currentFolder;
		IsReplaceMode = replaceMode;
		UpdateSearcher();

		searchOptionsControl1.SearchIn = Properties.Settings.Default.SearchIn;
	}

	void InitializeToolbar()
	{
		SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);
		mainToolbar = new BetterToolbar();
		mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
		mainToolbar.Localizer = localizer;
		mainToolbar.AutoHeight = true;
		mainToolbar.Dock = DockStyle.Top;
		mainToolbar.Visible = true;
		Controls.Add(mainToolbar);

		findButton = mainToolbar.AddButton(
			"FindMode",
			Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Search2),
			findButton_Click,
			true
		);
		findButton.Checked = true;
		findButton.CheckOnClick = true;

		replaceButton = mainToolbar.AddButton(
			"ReplaceMode",
			Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Replace),
			replaceButton_Click,
			true
		);
		replaceButton.Checked = true;
		replaceButton.CheckOnClick = true;
	}

	void UpdateSearcher()
	{
		searchOptionsControl1.MainForm = mainForm;
		if (mainForm != null)
		{
			searchOptionsControl1.Project = project;
			searchOptionsControl1.CurrentDiagram =
				mainForm.ApplicationProcessor.ContextDiagram;
			searchOptionsControl1.CurrentFolder = mainForm.ApplicationProcessor.ContextFolder;
		}
	}

	protected override void OnActivated(EventArgs e)
	{
		base.OnActivated(e);
		UpdateSearcher();
	}

	public override string LocalizedFormName
	{
		get { return "FindForm"; }
	}

	private void findButton_Click(object sender, EventArgs e)
	{
		Properties.Settings.Default.SearchIn = searchOptionsControl1.SearchIn;
		IsReplaceMode = false;
	}

	private void replaceButton_Click(object sender, EventArgs e)
	{
		Properties.Settings.Default.SearchIn = searchOptionsControl1.SearchIn;
		IsReplaceMode = true;
	}

	protected override void OnClosed(EventArgs e)
	{
		base.OnClosed(e);
		mainForm.CancelHighlighting();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		searchOptionsControl1 = new SearchOptionsControl();
		SuspendLayout();
		//
		// searchOptionsControl1
		//
		searchOptionsControl1.AllowOpenResultWindow = true;
		searchOptionsControl1.AllowReplace = false;
		searchOptionsControl1.AutoScroll = true;
		searchOptionsControl1.Dock = DockStyle.Fill;
		searchOptionsControl1.Location = new Point(0, 25);
		searchOptionsControl1.Name = "searchOptionsControl1";
		searchOptionsControl1.Size = new Size(513, 332);
		searchOptionsControl1.TabIndex = 0;
		//
		// FindForm
		//
		AutoScaleMode = AutoScaleMode.None;
		ClientSize = new Size(513, 357);
		Controls.Add(searchOptionsControl1);
		StartPosition = FormStartPosition.CenterScreen;
		FormBorderStyle = FormBorderStyle.SizableToolWindow;
		MinimumSize = new Size(250, 150);
		Name = "FindForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		SizeGripStyle = SizeGripStyle.Show;
		Text = "Find";
		ResumeLayout(false);
		PerformLayout();

	}
}
