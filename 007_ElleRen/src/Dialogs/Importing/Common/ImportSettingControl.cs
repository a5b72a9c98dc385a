/*
 * Gathers import options: which object kinds to import, whether new elements go onto diagrams and
 * into which target folder, whether to build a hierarchy by namespaces, and which folder receives
 * model elements. Most properties pass straight through to a check box or radio button.
 * TargetFolder and RepositoryFolder keep the chosen Folder and show its name in a read-only text
 * box. The browse buttons open a FolderPickerForm over Project, so Project must be set before
 * either is clicked. The constructor builds the controls, then localizes them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;

namespace ElleRen.Dialogs.Importing.Common
{
    public class ImportSettingControl : UserControl, ILocalizable
	{
		private Project project;
		/// <summary>
		/// Both folders stay null until set in code or picked with a browse button.
		/// </summary>
		private Folder targetFolder = null;
		private Folder repositoryFolder = null;

		private GroupBox objectsGroupBox;
		private CheckBox packagesCheckBox;
		private CheckBox classesCheckBox;
		private GroupBox modelGroupBox;
		private Button browseRepositoryButton;
		private RadioButton customRepositoryRadioButton;
		private ThemedTextBox repositoryTextBox;
		private Label repositoryLabel;
		private RadioButton defaultRepositoryRadioButton;
		private GroupBox diagrammingGroupBox;
		private ThemedTextBox targetFolderTextBox;
		private CheckBox createHierarchyByNamespacesCheckBox;
		private Button browseTargetFolderButton;
		private Label targetFolderLabel;
		private CheckBox addNewElementsToDiagramCheckBox;
		private IContainer components = null;

		#region Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Project Project
		{
			get { return project; }
			set { project = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Folder TargetFolder
		{
			get { return targetFolder; }
			set
			{
				targetFolder = value;
				// A null folder clears the text box instead of failing on Name.
				targetFolderTextBox.Text = value == null ? "" : value.Name;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Folder RepositoryFolder
		{
			get { return repositoryFolder; }
			set
			{
				repositoryFolder = value;
				repositoryTextBox.Text = value == null ? "" : value.Name;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool IsCustomRepository
		{
			get { return customRepositoryRadioButton.Checked; }
			set { customRepositoryRadioButton.Checked = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AddNewElementsToDiagram
		{
			get { return addNewElementsToDiagramCheckBox.Checked; }
			set { addNewElementsToDiagramCheckBox.Checked = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ImportClasses
		{
			get { return classesCheckBox.Checked; }
			set { classesCheckBox.Checked = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ImportPackages
		{
			get { return packagesCheckBox.Checked; }
			set { packagesCheckBox.Checked = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool CreateHierarchyByNamespaces
		{
			get { return createHierarchyByNamespacesCheckBox.Checked; }
			set { createHierarchyByNamespacesCheckBox.Checked = value; }
		}
		#endregion
		public string LocalizedFormName
		{
			// This name, with its extra s, is the one the control reports through ILocalizable,
			// not the class name.
			get { return "ImportSettingsControl"; }
		}

		public ImportSettingControl()
		{
			InitializeComponent();
			// Localization runs after InitializeComponent so the controls it applies to already
			// exist.
			ApplyLocalization();
		}

		#region EventHandlers

		private void browseTargetFolderButton_Click(object sender, System.EventArgs e)
		{
			using (FolderPickerForm form = new FolderPickerForm(project))
			{
				form.Owner = this.ParentForm;
				if (form.ShowDialog() == DialogResult.OK)
				{
					// Assigning through the TargetFolder setter also updates the text box; a
					// cancelled picker leaves the old folder in place.
					this.TargetFolder = form.Folder;
				}
			}
		}
		private void browseRepositoryButton_Click(object sender, System.EventArgs e)
		{
			using (FolderPickerForm form = new FolderPickerForm(project))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					this.RepositoryFolder = form.Folder;
					// Picking a repository also selects the custom option, so IsCustomRepository
					// reads true after any successful pick.
					customRepositoryRadioButton.Checked = true;
				}
			}
		}

		#endregion
		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);
			localizer.AutoLocalizeControl(this);
			return localizer;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The objects group box starts hidden, so ImportClasses and ImportPackages keep their
		/// checked defaults unless code changes them. The three group boxes dock to the top, and
		/// their locations match the top-down order: objects, diagramming, then model.
		/// </summary>
		private void InitializeComponent()
		{
			this.objectsGroupBox = new GroupBox();
			this.packagesCheckBox = new CheckBox();
			this.classesCheckBox = new CheckBox();
			this.modelGroupBox = new GroupBox();
			this.browseRepositoryButton = new Button();
			this.customRepositoryRadioButton = new RadioButton();
			this.repositoryTextBox = new ThemedTextBox();
			this.repositoryLabel = new Label();
			this.defaultRepositoryRadioButton = new RadioButton();
			this.diagrammingGroupBox = new GroupBox();
			this.targetFolderTextBox = new ThemedTextBox();
			this.createHierarchyByNamespacesCheckBox = new CheckBox();
			this.browseTargetFolderButton = new Button();
			this.targetFolderLabel = new Label();
			this.addNewElementsToDiagramCheckBox = new CheckBox();
			this.objectsGroupBox.SuspendLayout();
			this.modelGroupBox.SuspendLayout();
			this.diagrammingGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// objectsGroupBox
			// 
			this.objectsGroupBox.Controls.Add(this.packagesCheckBox);
			this.objectsGroupBox.Controls.Add(this.classesCheckBox);
			this.objectsGroupBox.Dock = DockStyle.Top;
			this.objectsGroupBox.Location = new Point(0, 0);
			this.objectsGroupBox.Name = "objectsGroupBox";
			this.objectsGroupBox.Size = new Size(435, 45);
			this.objectsGroupBox.TabIndex = 3;
			this.objectsGroupBox.TabStop = false;
			this.objectsGroupBox.Text = "##Objects";
			this.objectsGroupBox.Visible = false;
			// 
			// packagesCheckBox
			// 
			this.packagesCheckBox.AutoSize = true;
			this.packagesCheckBox.Checked = true;
			this.packagesCheckBox.CheckState = CheckState.Checked;
			this.packagesCheckBox.Location = new Point(129, 19);
			this.packagesCheckBox.Name = "packagesCheckBox";
			this.packagesCheckBox.Size = new Size(88, 17);
			this.packagesCheckBox.TabIndex = 1;
			this.packagesCheckBox.Text = "##Packages";
			this.packagesCheckBox.UseVisualStyleBackColor = true;
			// 
			// classesCheckBox
			// 
			this.classesCheckBox.AutoSize = true;
			this.classesCheckBox.Checked = true;
			this.classesCheckBox.CheckState = CheckState.Checked;
			this.classesCheckBox.Location = new Point(9, 19);
			this.classesCheckBox.Name = "classesCheckBox";
			this.classesCheckBox.Size = new Size(76, 17);
			this.classesCheckBox.TabIndex = 0;
			this.classesCheckBox.Text = "##Classes";
			this.classesCheckBox.UseVisualStyleBackColor = true;
			// 
			// modelGroupBox
			// 
			this.modelGroupBox.Controls.Add(this.browseRepositoryButton);
			this.modelGroupBox.Controls.Add(this.customRepositoryRadioButton);
			this.modelGroupBox.Controls.Add(this.repositoryTextBox);
			this.modelGroupBox.Controls.Add(this.repositoryLabel);
			this.modelGroupBox.Controls.Add(this.defaultRepositoryRadioButton);
			this.modelGroupBox.Dock = DockStyle.Top;
			this.modelGroupBox.Location = new Point(0, 144);
			this.modelGroupBox.Name = "modelGroupBox";
			this.modelGroupBox.Size = new Size(435, 82);
			this.modelGroupBox.TabIndex = 5;
			this.modelGroupBox.TabStop = false;
			this.modelGroupBox.Text = "##Model";
			// 
			// browseRepositoryButton
			// 
			this.browseRepositoryButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.browseRepositoryButton.Location = new Point(404, 52);
			this.browseRepositoryButton.Name = "browseRepositoryButton";
			this.browseRepositoryButton.Size = new Size(25, 23);
			this.browseRepositoryButton.TabIndex = 6;
			this.browseRepositoryButton.Text = "...";
			this.browseRepositoryButton.UseVisualStyleBackColor = true;
			this.browseRepositoryButton.Click += new EventHandler(this.browseRepositoryButton_Click);
			// 
			// customRepositoryRadioButton
			// 
			this.customRepositoryRadioButton.AutoSize = true;
			this.customRepositoryRadioButton.Location = new Point(27, 55);
			this.customRepositoryRadioButton.Name = "customRepositoryRadioButton";
			this.customRepositoryRadioButton.Size = new Size(124, 17);
			this.customRepositoryRadioButton.TabIndex = 4;
			this.customRepositoryRadioButton.Text = "##CustomRepository";
			this.customRepositoryRadioButton.UseVisualStyleBackColor = true;
			// 
			// repositoryTextBox
			// 
			this.repositoryTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.repositoryTextBox.Location = new Point(170, 54);
			this.repositoryTextBox.Name = "repositoryTextBox";
			this.repositoryTextBox.ReadOnly = true;
			this.repositoryTextBox.Size = new Size(228, 20);
			this.repositoryTextBox.TabIndex = 5;
			// 
			// repositoryLabel
			// 
			this.repositoryLabel.AutoSize = true;
			this.repositoryLabel.Location = new Point(6, 16);
			this.repositoryLabel.Name = "repositoryLabel";
			this.repositoryLabel.Size = new Size(158, 13);
			this.repositoryLabel.TabIndex = 2;
			this.repositoryLabel.Text = "##RepositoryForModelElements";
			// 
			// defaultRepositoryRadioButton
			// 
			this.defaultRepositoryRadioButton.AutoSize = true;
			this.defaultRepositoryRadioButton.Checked = true;
			this.defaultRepositoryRadioButton.Location = new Point(27, 32);
			this.defaultRepositoryRadioButton.Name = "defaultRepositoryRadioButton";
			this.defaultRepositoryRadioButton.Size = new Size(123, 17);
			this.defaultRepositoryRadioButton.TabIndex = 3;
			this.defaultRepositoryRadioButton.TabStop = true;
			this.defaultRepositoryRadioButton.Text = "##DefaultRepository";
			this.defaultRepositoryRadioButton.UseVisualStyleBackColor = true;
			// 
			// diagrammingGroupBox
			// 
			this.diagrammingGroupBox.Controls.Add(this.targetFolderTextBox);
			this.diagrammingGroupBox.Controls.Add(this.createHierarchyByNamespacesCheckBox);
			this.diagrammingGroupBox.Controls.Add(this.browseTargetFolderButton);
			this.diagrammingGroupBox.Controls.Add(this.targetFolderLabel);
			this.diagrammingGroupBox.Controls.Add(this.addNewElementsToDiagramCheckBox);
			this.diagrammingGroupBox.Dock = DockStyle.Top;
			this.diagrammingGroupBox.Location = new Point(0, 45);
			this.diagrammingGroupBox.Name = "diagrammingGroupBox";
			this.diagrammingGroupBox.Size = new Size(435, 99);
			this.diagrammingGroupBox.TabIndex = 4;
			this.diagrammingGroupBox.TabStop = false;
			this.diagrammingGroupBox.Text = "##Diagramming";
			// 
			// targetFolderTextBox
			// 
			this.targetFolderTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.targetFolderTextBox.Location = new Point(170, 42);
			this.targetFolderTextBox.Name = "targetFolderTextBox";
			this.targetFolderTextBox.ReadOnly = true;
			this.targetFolderTextBox.Size = new Size(228, 20);
			this.targetFolderTextBox.TabIndex = 2;
			// 
			// createHierarchyByNamespacesCheckBox
			// 
			this.createHierarchyByNamespacesCheckBox.AutoSize = true;
			this.createHierarchyByNamespacesCheckBox.Checked = true;
			this.createHierarchyByNamespacesCheckBox.CheckState = CheckState.Checked;
			this.createHierarchyByNamespacesCheckBox.Location = new Point(27, 68);
			this.createHierarchyByNamespacesCheckBox.Name = "createHierarchyByNamespacesCheckBox";
			this.createHierarchyByNamespacesCheckBox.Size = new Size(190, 17);
			this.createHierarchyByNamespacesCheckBox.TabIndex = 4;
			this.createHierarchyByNamespacesCheckBox.Text = "##CreateHierarchyByNamespaces";
			this.createHierarchyByNamespacesCheckBox.UseVisualStyleBackColor = true;
			// 
			// browseTargetFolderButton
			// 
			this.browseTargetFolderButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.browseTargetFolderButton.Location = new Point(404, 40);
			this.browseTargetFolderButton.Name = "browseTargetFolderButton";
			this.browseTargetFolderButton.Size = new Size(25, 23);
			this.browseTargetFolderButton.TabIndex = 3;
			this.browseTargetFolderButton.Text = "...";
			this.browseTargetFolderButton.UseVisualStyleBackColor = true;
			this.browseTargetFolderButton.Click += new EventHandler(this.browseTargetFolderButton_Click);
			// 
			// targetFolderLabel
			// 
			this.targetFolderLabel.AutoSize = true;
			this.targetFolderLabel.Location = new Point(24, 45);
			this.targetFolderLabel.Name = "targetFolderLabel";
			this.targetFolderLabel.Size = new Size(81, 13);
			this.targetFolderLabel.TabIndex = 1;
			this.targetFolderLabel.Text = "##TargetFolder";
			// 
			// addNewElementsToDiagramCheckBox
			// 
			this.addNewElementsToDiagramCheckBox.AutoSize = true;
			this.addNewElementsToDiagramCheckBox.Checked = true;
			this.addNewElementsToDiagramCheckBox.CheckState = CheckState.Checked;
			this.addNewElementsToDiagramCheckBox.Location = new Point(6, 19);
			this.addNewElementsToDiagramCheckBox.Name = "addNewElementsToDiagramCheckBox";
			this.addNewElementsToDiagramCheckBox.Size = new Size(176, 17);
			this.addNewElementsToDiagramCheckBox.TabIndex = 0;
			this.addNewElementsToDiagramCheckBox.Text = "##AddNewElementsToDiagram";
			this.addNewElementsToDiagramCheckBox.UseVisualStyleBackColor = true;
			// 
			// ImportSettingControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.AutoScroll = true;
			this.Controls.Add(this.modelGroupBox);
			this.Controls.Add(this.diagrammingGroupBox);
			this.Controls.Add(this.objectsGroupBox);
			this.Name = "ImportSettingControl";
			this.Size = new Size(435, 253);
			this.objectsGroupBox.ResumeLayout(false);
			this.objectsGroupBox.PerformLayout();
			this.modelGroupBox.ResumeLayout(false);
			this.modelGroupBox.PerformLayout();
			this.diagrammingGroupBox.ResumeLayout(false);
			this.diagrammingGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
