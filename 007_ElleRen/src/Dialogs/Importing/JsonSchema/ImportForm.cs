
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
#nullable enable

using GarreTix;
using GarreTix.Common;
using GarreTix.Controls;
using GarreTix.Controls.Base;

using ElleRen.Dialogs;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Importing.JsonSchemas;
using ElleRen.Dialogs.Importing.Common;

using GarreTix.Localization;
using ProgressForm = GarreTix.Controls.ProgressForm;

namespace ElleRen.Dialogs.Importing.JsonSchema;

/// <summary>
/// Represents the Import dialog for JSON Schema data sources.
/// </summary>
public class ImportForm : DialogForm
{
	// Fields
	private Project project = null!;
	private Folder activeModel = null!;
	private string importingString = "";
	private List<Diagram> createdDiagrams = new();

	// Controls
	private TabControl tabControl = null!;
	private TabPage generalTabPage = null!;
	private TabPage settingsTabPage = null!;
	private Button cancelButton = null!;
	private Button okButton = null!;
	private ImportSettingControl importSettingControl = null!;
	private OpenFileDialog openFileDialog = null!;
	private FolderBrowserDialog folderBrowserDialog = null!;
	private FileChoiceControl fileChoiceControl = null!;
	private IContainer? components = null;

	/// <summary>
	/// Gets or sets the Project
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Project Project { get => project; set => project = value; }

	/// <summary>
	/// Gets or sets the ActiveModel
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Folder ActiveModel { get => activeModel; set => activeModel = value; }

	/// <summary>
	/// Gets the diagrams created from the imported data sources.
	/// </summary>
	public List<Diagram> CreatedDiagrams => createdDiagrams;

	/// <summary>
	/// Default constructor.
	/// </summary>
	/// <param name="project">The project to import the data sources into.</param>
	/// <param name="contextFolder">The folder to put the model elements to be created.</param>
	public ImportForm(Project project, Folder contextFolder)
	{
		InitializeComponent();
		InitializeScalingAndTheme();
		// The values are a width and height in pixels. They are passed after scaling is
		// initialized.
		SetMinimumSize(290, 310);

		// This replaces the designer's "*" filter, so only .json files are offered for selection.
		fileChoiceControl.FileFormats.Add(new FileFormat("JSON Schema", new string[] { "json" }));
		fileChoiceControl.FileFilters = new string[]{"*.json"};

		importSettingControl.TargetFolder = contextFolder;
		importSettingControl.Project = project;
		// The project is stored here, but activeModel is set only through ActiveModel. Code that
		// reads ActiveModel must have assigned it first.
		this.project = project;
	}

	/// <summary>
	/// Called when this dialog gets focus.
	/// </summary>
	/// <param name="e">Arguments for the event.</param>
	protected override void OnActivated(EventArgs e)
	{
		base.OnActivated(e);

		// Verify that the application feature required for importing is available
		if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.ModelingAccelerators))
		{
			// Disabling first blocks input while the close is pending. The close is posted with
			// BeginInvoke rather than called directly, so it runs after the activation handler has
			// returned.
			Enabled = false;
			BeginInvoke((MethodInvoker)CloseIt);
		}
	}

	void CloseIt() {
		this.Close();
	}

	/// <summary>
	/// Applies localization to the form.
	/// </summary>
	/// <returns></returns>
	public override SpecializedLocalizer ApplyLocalization()
	{
		var sf = base.ApplyLocalization();

		// The label is cached here because the progress callback reads it for every progress
		// report. Until localization has been applied, it is the empty string set at field
		// initialization.
		importingString = sf.Get("Importing", true);

		return sf;
	}

	/// <summary>
	/// Gets the localized name of this form.
	/// </summary>
	public override string LocalizedFormName => "JsonSchemaImportForm";

	/// <summary>
	/// Called when the OK button has been clicked.
	/// </summary>
	private void okButton_Click(object sender, EventArgs e)
	{
		// Disable the form
		Enabled = false;

		// Create the importer
		var importer = new JsonSchemaImporter(project)
		{
			AddNewElementsToDiagram = importSettingControl.AddNewElementsToDiagram,
			CreateHierarchyByNamespaces = importSettingControl.CreateHierarchyByNamespaces,
			TargetFolder = importSettingControl.TargetFolder,
		};
		// The importer's repository is set only for a custom repository. Otherwise it keeps
		// whatever default the importer chooses.
		if (importSettingControl.IsCustomRepository) importer.TargetRepository = importSettingControl.RepositoryFolder;

		// Set the show progress action
		importer.ShowProgressAction = x =>
			ShowProgress(this, new ProgressForm.ProgressEventArgs(x, importingString));

		// Import the models
		importer.Import(fileChoiceControl.GetSelectedFileNames());

		// The import runs synchronously on the UI thread, so this line runs only after every
		// selected file has been processed. If Import throws, this line is skipped and
		// CreatedDiagrams keeps its earlier list, which stays empty if the dialog has not imported
		// before.
		createdDiagrams = importer.CreatedDiagrams.ToList();
	}

	/// <summary>
	/// Cleans up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates and lays out the controls of the form.
	/// </summary>
	private void InitializeComponent()
	{
		tabControl = new TabControl();
		generalTabPage = new TabPage();
		settingsTabPage = new TabPage();
		cancelButton = new Button();
		okButton = new Button();
		openFileDialog = new OpenFileDialog();
		folderBrowserDialog = new FolderBrowserDialog();
		importSettingControl = new ImportSettingControl();
		fileChoiceControl = new FileChoiceControl();
		tabControl.SuspendLayout();
		generalTabPage.SuspendLayout();
		settingsTabPage.SuspendLayout();
		SuspendLayout();
		// 
		// tabControl
		// 
		tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		tabControl.Controls.Add(generalTabPage);
		tabControl.Controls.Add(settingsTabPage);
		tabControl.Location = new Point(12, 12);
		tabControl.Name = "tabControl";
		tabControl.SelectedIndex = 0;
		tabControl.Size = new Size(453, 356);
		tabControl.TabIndex = 0;
		// 
		// generalTabPage
		// 
		generalTabPage.Controls.Add(fileChoiceControl);
		generalTabPage.Location = new Point(4, 22);
		generalTabPage.Name = "generalTabPage";
		generalTabPage.Padding = new Padding(3);
		generalTabPage.Size = new Size(445, 330);
		generalTabPage.TabIndex = 0;
		generalTabPage.Text = "##General";
		generalTabPage.UseVisualStyleBackColor = true;
		// 
		// settingsTabPage
		// 
		settingsTabPage.Controls.Add(importSettingControl);
		settingsTabPage.Location = new Point(4, 22);
		settingsTabPage.Name = "settingsTabPage";
		settingsTabPage.Padding = new Padding(3);
		settingsTabPage.Size = new Size(445, 330);
		settingsTabPage.TabIndex = 1;
		settingsTabPage.Text = "##Settings";
		settingsTabPage.UseVisualStyleBackColor = true;
		// 
		// cancelButton
		// 
		cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new Point(372, 374);
		cancelButton.Name = "cancelButton";
		cancelButton.Size = new Size(93, 23);
		cancelButton.TabIndex = 4;
		cancelButton.Text = "%%Buttons.Cancel";
		cancelButton.UseVisualStyleBackColor = true;
		// 
		// okButton
		// 
		okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		okButton.DialogResult = DialogResult.OK;
		okButton.Location = new Point(273, 374);
		okButton.Name = "okButton";
		okButton.Size = new Size(93, 23);
		okButton.TabIndex = 3;
		okButton.Text = "%%Buttons.Ok";
		okButton.UseVisualStyleBackColor = true;
		okButton.Click += okButton_Click;
		// 
		// importSettingControl
		// 
		importSettingControl.AddNewElementsToDiagram = true;
		importSettingControl.AutoScroll = true;
		importSettingControl.CreateHierarchyByNamespaces = true;
		importSettingControl.Dock = DockStyle.Fill;
		importSettingControl.ImportClasses = true;
		importSettingControl.ImportPackages = true;
		importSettingControl.IsCustomRepository = false;
		importSettingControl.Location = new Point(3, 3);
		importSettingControl.Name = "importSettingControl";
		importSettingControl.Project = null!;
		importSettingControl.RepositoryFolder = null!;
		importSettingControl.Size = new Size(439, 324);
		importSettingControl.TabIndex = 0;
		importSettingControl.TargetFolder = null!;
		// 
		// fileChoiceControl
		// 
		fileChoiceControl.Dock = DockStyle.Fill;
		fileChoiceControl.FileFilters = new string[] { "*" };
		fileChoiceControl.Location = new Point(3, 3);
		fileChoiceControl.Name = "fileChoiceControl";
		fileChoiceControl.Size = new Size(439, 324);
		fileChoiceControl.TabIndex = 0;
		// 
		// ImportForm
		// 
		AcceptButton = okButton;
		AutoScaleMode = AutoScaleMode.None;
		CancelButton = cancelButton;
		ClientSize = new Size(477, 409);
		Controls.Add(cancelButton);
		Controls.Add(okButton);
		Controls.Add(tabControl);
		Location = new Point(0, 0);
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "ImportForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "ImportForm";
		tabControl.ResumeLayout(false);
		generalTabPage.ResumeLayout(false);
		settingsTabPage.ResumeLayout(false);
		ResumeLayout(false);
	}
}
