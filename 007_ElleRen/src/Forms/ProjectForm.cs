/*
 * Shows and edits a project's properties (name, authors, description, password, default type set
 * and a read-only file path) next to a menu for adding new diagrams. The constructor stores the
 * project and primes the type-set picker. On Load, BindData copies the project's fields into the
 * controls and builds the diagram menu, and the form then subscribes to the project's name
 * changes. Edits in the three text boxes go back through SaveFormData. The type set is changed
 * through a project command, and the password through a modal dialog.
 */
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.AppTutorial;
using ElleRen.AppTutorial.Wrappers;
using ElleRen.Controls.NewDiagramMenu;
using ElleRen.Controls.TypeSetChoice;
using ElleRen.Core;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Diagraming;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Dialogs;
using PasswordForm = ElleRen.Dialogs.Common.PasswordForm;
using ApplicationRenderer = GarreTix.Common.Gui.Rendering.ApplicationRenderer;

namespace ElleRen.Forms
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class ProjectForm : MainFormChild, ElleRen.Controls.TabSwitch.IThumbnailForm, GarreTix.Localization.ILocalizable, ITutorialTargetContext
    {
        /// <summary>
        /// Static, so every ProjectForm instance shares it; it is filled on the first GetThumbnail
        /// call and reused afterwards.
        /// </summary>
        private static Image myIcon = null;
        private Label descriptionLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox descriptionTextBox;
        private GarreTix.Controls.ThemedControls.ThemedTextBox authorTextBox;
        private Label authorLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox nameText;
        private Label nameLabel;
        private SplitContainer mainSplitContainer;
        private Label propertiesLabel;
        private Button setPasswordButton;
        private Label passwordLabel;
        private DiagramChoiceControl diagramChoiceControl;
        private Label addDiagramLabel;
        private Label fullPathLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox fullPathTextBox;
        private Label typeSetLabel;
        private TypeSetPicker typeSetPicker;

        private Project project = null;

        /// <summary>
        /// True while BindData writes project values into the text boxes, so the TextChanged
        /// handlers this triggers do not write the same values back and mark the project changed.
        /// </summary>
        private bool bindingData = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ProjectForm(ElleRen.MainForm mainForm, Project project) : base(mainForm)
        {
            InitializeComponent();
            this.diagramChoiceControl.ButtonWidth = 108;

            this.project = project;
            typeSetPicker.Project = project;
            // If this assignment raises TypeSetChanged, the equality check in
            // typeSetPicker_TypeSetChanged keeps it from issuing a command.
            typeSetPicker.TypeSetName = project.DefaultTypeSetName;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnLoadCompleted(EventArgs e)
        {
            base.OnLoadCompleted(e);

            // The heading colours come from the application style and replace the fixed colour the
            // designer gives both labels.
            ApplyTheme();
        }

        private void ApplyTheme()
        {
            propertiesLabel.ForeColor = ApplicationRenderer.BasicStyle.PanelHeadingForeColor;
            addDiagramLabel.ForeColor = ApplicationRenderer.BasicStyle.PanelHeadingForeColor;
        }

        public void BindData()
        {
            this.bindingData = true;
            nameText.Text = project.Name;
            authorTextBox.Text = project.Authors;
            descriptionTextBox.Text = project.Description;
            this.bindingData = false;

            // When Filename is null, the null-conditional call yields null text instead of
            // throwing.
            fullPathTextBox.Text = project.Filename?.ToString();

            // The menu groups are rebuilt from the project on each BindData call and replace the
            // control's previous Groups.
            DiagramListBuilder builder = new DiagramListBuilder(project);
            List<ElleRen.Controls.NewDiagramMenu.DiagramMenuGroup> diagramGroups = builder.Build();

            diagramChoiceControl.Groups = diagramGroups;
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        public override SpecializedLocalizer ApplyLocalization()
        {
            // The localizer is scoped to LocalizedFormName and "Form". Each key sets one control's
            // caption, and "Title" sets the form's own. The localizer is returned to the caller.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Form");
            localizer.Localize("Title", this);
            localizer.Localize("Name", this.nameLabel);
            localizer.Localize("Authors", this.authorLabel);
            localizer.Localize("Description", this.descriptionLabel);
            localizer.Localize("Password", this.passwordLabel);
            localizer.Localize("SetPassword", this.setPasswordButton);
            localizer.Localize("Filename", this.fullPathLabel);
            localizer.Localize("TypeSet", this.typeSetLabel);
            localizer.Localize("Properties", this.propertiesLabel);
            localizer.Localize("AddNewDiagram", this.addDiagramLabel);
            return localizer;
        }

        public override string LocalizedFormName
        {
            get
            {
                // The localization key differs from the class name, so the resource entries are
                // looked up under this name.
                return "ProjectPropertiesForm";
            }
        }

        /// <summary>
        /// Each of the three text handlers saves all three fields, not only the one that changed.
        /// </summary>
        private void NameText_TextChanged(object sender, EventArgs e)
        {
            SaveFormData();
        }

        private void AuthorTextBox_TextChanged(object sender, EventArgs e)
        {
            SaveFormData();
        }

        private void DescriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            SaveFormData();
        }

        private void ProjectForm_Load(object sender, EventArgs e)
        {
            Icon = ((System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(typeof(ProjectForm)).GetObject("$this.Icon")));

            // BindData runs before the NameChanged subscription, so the first fill does not pass
            // through Project_NameChanged.
            this.BindData();
            project.NameChanged += new EventHandler(Project_NameChanged);

            // Without the tutorial feature, the right-hand panel that holds the diagram menu is
            // collapsed.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.Tutorial))
                mainSplitContainer.Panel2Collapsed = true;
        }

        private void Project_NameChanged(object sender, EventArgs e)
        {
            // When this changes the box's text, NameText_TextChanged runs SaveFormData, because
            // bindingData is false here.
            nameText.Text = project.Name;
        }

        public Image GetThumbnail()
        {
            if (myIcon == null)
            {
                // The project SVG is rendered once at the large icon size, measured against the
                // first form that asks. All instances then reuse it.
                myIcon = SvgIcon.FromBytes(Resources.Project2).GetLargeIcon(this);
            }
            return myIcon;
        }

        public bool MaintainAspectRatio()
        {
            return true;
        }

        private void ProjectForm_Activated(object sender, EventArgs e)
        {
            // On Mono, the main form's MDI child-activation handler is called directly for this
            // form before the usual activation notice.
            if (Framework.IsRunningOnMono())
            {
                this.MainForm.MainForm_MdiChildActivate(this, new EventArgs());
            }
            this.MainForm.NotifyFormActivation(this);
        }

        private void SaveFormData()
        {
            // Skips the writes caused by BindData filling the boxes.
            if (bindingData)
                return;

            project.Name = nameText.Text;
            project.Description = descriptionTextBox.Text;
            project.Authors = authorTextBox.Text;
            // IsChanged is set on every accepted edit, even when the new text equals the old
            // value.
            project.IsChanged = true;
        }

        private void SetPasswordButton_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current password. The using block disposes it, and a
            // result other than OK leaves project.Password unchanged.
            using (PasswordForm form = new PasswordForm(project.Password))
            {
                // The owner is the containing form, not this child form.
                form.Owner = this.ParentForm;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    project.Password = form.Password;
                }
            }
        }

        private void DiagramChoiceControl_DiagramSelected(object sender, DiagramTypeEventArgs e)
        {
            // Makes sure a project exists before a diagram is added.
            if (MainForm.Project == null)
                MainForm.CreateNewProject();

            Folder folder = e.Folder;
            if (folder == null)
                folder = MainForm.ApplicationProcessor.GetOrCreateContextFolder();

            // A null DiagramType ends the handler. Otherwise the AddDiagram command runs through
            // the application processor, with the chosen type as its argument.
            if (e.DiagramType != null)
            {
                MainForm.ApplicationProcessor.Execute(DiagramCreationCommandCatalog.AddDiagram, new CommandArgument(e.DiagramType));
            }
        }

        private void DiagramChoiceControl1_DiagramSelected(object sender, DiagramTypeEventArgs e)
        {

        }

        private void MainSplitContainer_Panel1_Click(object sender, EventArgs e)
        {
            // A click on empty panel space activates the form, which in turn raises Activated and
            // runs ProjectForm_Activated.
            this.Activate();
        }

        private void MainSplitContainer_Panel2_Click(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void typeSetPicker_TypeSetChanged(object sender, EventArgs e)
        {
            // A command is issued only when the picked name differs from the project's default.
            // Picking the current type set therefore changes nothing and adds no command.
            if (project.DefaultTypeSetName != typeSetPicker.TypeSetName)
                project.Execute(new SetProjectTypeSetCommand(project, typeSetPicker.TypeSetName));
        }

        public ITutorialTargetContext GetTutorialTargetContext(string name)
        {
            // No name maps to a nested context, so every name yields null.
            return name switch
            {
                _ => null
            };
        }

        public ITutorialTarget GetTutorialTarget(string name)
        {
            // Only "DiagramMenu" resolves, to a wrapper around the diagram choice control. Any
            // other name yields null.
            return name switch
            {
                "DiagramMenu" => new ControlWrapper(diagramChoiceControl),
                _ => null
            };
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on an explicit dispose, not
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectForm));
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.authorTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.authorLabel = new System.Windows.Forms.Label();
            this.nameText = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.typeSetLabel = new System.Windows.Forms.Label();
            this.fullPathLabel = new System.Windows.Forms.Label();
            this.setPasswordButton = new System.Windows.Forms.Button();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.propertiesLabel = new System.Windows.Forms.Label();
            this.fullPathTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.typeSetPicker = new ElleRen.Controls.TypeSetChoice.TypeSetPicker();
            this.diagramChoiceControl = new ElleRen.Controls.NewDiagramMenu.DiagramChoiceControl();
            this.addDiagramLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(12, 94);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(70, 15);
            this.descriptionLabel.TabIndex = 5;
            this.descriptionLabel.Text = "Description:";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.AcceptsReturn = false;
            this.descriptionTextBox.AcceptsTab = false;
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.descriptionTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.descriptionTextBox.AutoHeight = true;
            this.descriptionTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.descriptionTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.descriptionTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.descriptionTextBox.Location = new System.Drawing.Point(101, 91);
            this.descriptionTextBox.MaxLength = 32767;
            this.descriptionTextBox.Modified = false;
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.PasswordChar = '\0';
            this.descriptionTextBox.ReadOnly = false;
            this.descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.descriptionTextBox.SelectedText = "";
            this.descriptionTextBox.SelectionLength = 0;
            this.descriptionTextBox.SelectionStart = 0;
            this.descriptionTextBox.ShowBorder = true;
            this.descriptionTextBox.Size = new System.Drawing.Size(259, 98);
            this.descriptionTextBox.TabIndex = 6;
            this.descriptionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.descriptionTextBox.UseDefaultTheme = true;
            this.descriptionTextBox.UseSystemPasswordChar = false;
            this.descriptionTextBox.UseSystemTheme = true;
            this.descriptionTextBox.WaterMarkText = null;
            this.descriptionTextBox.WordWrap = true;
            this.descriptionTextBox.TextChanged += new System.EventHandler(this.DescriptionTextBox_TextChanged);
            // 
            // authorTextBox
            // 
            this.authorTextBox.AcceptsReturn = false;
            this.authorTextBox.AcceptsTab = false;
            this.authorTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.authorTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.authorTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.authorTextBox.AutoHeight = true;
            this.authorTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.authorTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.authorTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.authorTextBox.Location = new System.Drawing.Point(101, 65);
            this.authorTextBox.MaxLength = 32767;
            this.authorTextBox.Modified = false;
            this.authorTextBox.Multiline = false;
            this.authorTextBox.Name = "authorTextBox";
            this.authorTextBox.PasswordChar = '\0';
            this.authorTextBox.ReadOnly = false;
            this.authorTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.authorTextBox.SelectedText = "";
            this.authorTextBox.SelectionLength = 0;
            this.authorTextBox.SelectionStart = 0;
            this.authorTextBox.ShowBorder = true;
            this.authorTextBox.Size = new System.Drawing.Size(259, 22);
            this.authorTextBox.TabIndex = 4;
            this.authorTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.authorTextBox.UseDefaultTheme = true;
            this.authorTextBox.UseSystemPasswordChar = false;
            this.authorTextBox.UseSystemTheme = true;
            this.authorTextBox.WaterMarkText = null;
            this.authorTextBox.WordWrap = true;
            this.authorTextBox.TextChanged += new System.EventHandler(this.AuthorTextBox_TextChanged);
            // 
            // authorLabel
            // 
            this.authorLabel.AutoSize = true;
            this.authorLabel.Location = new System.Drawing.Point(12, 68);
            this.authorLabel.Name = "authorLabel";
            this.authorLabel.Size = new System.Drawing.Size(52, 15);
            this.authorLabel.TabIndex = 3;
            this.authorLabel.Text = "Authors:";
            // 
            // nameText
            // 
            this.nameText.AcceptsReturn = false;
            this.nameText.AcceptsTab = false;
            this.nameText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameText.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.nameText.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.nameText.AutoHeight = true;
            this.nameText.BackColor = System.Drawing.SystemColors.Window;
            this.nameText.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.nameText.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.nameText.Location = new System.Drawing.Point(101, 39);
            this.nameText.MaxLength = 32767;
            this.nameText.Modified = false;
            this.nameText.Multiline = false;
            this.nameText.Name = "nameText";
            this.nameText.PasswordChar = '\0';
            this.nameText.ReadOnly = false;
            this.nameText.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.nameText.SelectedText = "";
            this.nameText.SelectionLength = 0;
            this.nameText.SelectionStart = 0;
            this.nameText.ShowBorder = true;
            this.nameText.Size = new System.Drawing.Size(259, 22);
            this.nameText.TabIndex = 2;
            this.nameText.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.nameText.UseDefaultTheme = true;
            this.nameText.UseSystemPasswordChar = false;
            this.nameText.UseSystemTheme = true;
            this.nameText.WaterMarkText = null;
            this.nameText.WordWrap = true;
            this.nameText.TextChanged += new System.EventHandler(this.NameText_TextChanged);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 42);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(42, 15);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "Name:";
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.mainSplitContainer.Name = "mainSplitContainer";
            this.mainSplitContainer.Panel1.Controls.Add(this.typeSetLabel);
            this.mainSplitContainer.Panel1.Controls.Add(this.fullPathLabel);
            this.mainSplitContainer.Panel1.Controls.Add(this.setPasswordButton);
            this.mainSplitContainer.Panel1.Controls.Add(this.passwordLabel);
            this.mainSplitContainer.Panel1.Controls.Add(this.propertiesLabel);
            this.mainSplitContainer.Panel1.Controls.Add(this.nameLabel);
            this.mainSplitContainer.Panel1.Controls.Add(this.descriptionLabel);
            this.mainSplitContainer.Panel1.Controls.Add(this.fullPathTextBox);
            this.mainSplitContainer.Panel1.Controls.Add(this.nameText);
            this.mainSplitContainer.Panel1.Controls.Add(this.authorLabel);
            this.mainSplitContainer.Panel1.Controls.Add(this.descriptionTextBox);
            this.mainSplitContainer.Panel1.Controls.Add(this.authorTextBox);
            this.mainSplitContainer.Panel1.Controls.Add(this.typeSetPicker);
            this.mainSplitContainer.Panel1.Padding = new System.Windows.Forms.Padding(16);
            this.mainSplitContainer.Panel1.Click += new System.EventHandler(this.MainSplitContainer_Panel1_Click);
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.diagramChoiceControl);
            this.mainSplitContainer.Panel2.Controls.Add(this.addDiagramLabel);
            this.mainSplitContainer.Panel2.Padding = new System.Windows.Forms.Padding(16);
            this.mainSplitContainer.Panel2.Click += new System.EventHandler(this.MainSplitContainer_Panel2_Click);
            this.mainSplitContainer.Size = new System.Drawing.Size(594, 435);
            this.mainSplitContainer.SplitterDistance = 371;
            this.mainSplitContainer.TabIndex = 0;
            // 
            // typeSetLabel
            // 
            this.typeSetLabel.AutoSize = true;
            this.typeSetLabel.Location = new System.Drawing.Point(12, 227);
            this.typeSetLabel.Name = "typeSetLabel";
            this.typeSetLabel.Size = new System.Drawing.Size(61, 15);
            this.typeSetLabel.TabIndex = 9;
            this.typeSetLabel.Text = "##TypeSet";
            // 
            // fullPathLabel
            // 
            this.fullPathLabel.AutoSize = true;
            this.fullPathLabel.Location = new System.Drawing.Point(12, 254);
            this.fullPathLabel.Name = "fullPathLabel";
            this.fullPathLabel.Size = new System.Drawing.Size(61, 15);
            this.fullPathLabel.TabIndex = 11;
            this.fullPathLabel.Text = "File name:";
            // 
            // setPasswordButton
            // 
            this.setPasswordButton.Location = new System.Drawing.Point(101, 195);
            this.setPasswordButton.Name = "setPasswordButton";
            this.setPasswordButton.Size = new System.Drawing.Size(75, 23);
            this.setPasswordButton.TabIndex = 8;
            this.setPasswordButton.Text = "&Set";
            this.setPasswordButton.UseVisualStyleBackColor = true;
            this.setPasswordButton.Click += new System.EventHandler(this.SetPasswordButton_Click);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(11, 200);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(60, 15);
            this.passwordLabel.TabIndex = 7;
            this.passwordLabel.Text = "Password:";
            // 
            // propertiesLabel
            // 
            this.propertiesLabel.AutoSize = true;
            this.propertiesLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.propertiesLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(28)))), ((int)(((byte)(98)))));
            this.propertiesLabel.Location = new System.Drawing.Point(11, 9);
            this.propertiesLabel.Name = "propertiesLabel";
            this.propertiesLabel.Size = new System.Drawing.Size(81, 18);
            this.propertiesLabel.TabIndex = 0;
            this.propertiesLabel.Text = "Properties";
            // 
            // fullPathTextBox
            // 
            this.fullPathTextBox.AcceptsReturn = false;
            this.fullPathTextBox.AcceptsTab = false;
            this.fullPathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fullPathTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.fullPathTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.fullPathTextBox.AutoHeight = true;
            this.fullPathTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.fullPathTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.fullPathTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.fullPathTextBox.Location = new System.Drawing.Point(101, 251);
            this.fullPathTextBox.MaxLength = 32767;
            this.fullPathTextBox.Modified = false;
            this.fullPathTextBox.Multiline = false;
            this.fullPathTextBox.Name = "fullPathTextBox";
            this.fullPathTextBox.PasswordChar = '\0';
            this.fullPathTextBox.ReadOnly = true;
            this.fullPathTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.fullPathTextBox.SelectedText = "";
            this.fullPathTextBox.SelectionLength = 0;
            this.fullPathTextBox.SelectionStart = 0;
            this.fullPathTextBox.ShowBorder = true;
            this.fullPathTextBox.Size = new System.Drawing.Size(259, 22);
            this.fullPathTextBox.TabIndex = 12;
            this.fullPathTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.fullPathTextBox.UseDefaultTheme = true;
            this.fullPathTextBox.UseSystemPasswordChar = false;
            this.fullPathTextBox.UseSystemTheme = true;
            this.fullPathTextBox.WaterMarkText = null;
            this.fullPathTextBox.WordWrap = true;
            this.fullPathTextBox.TextChanged += new System.EventHandler(this.NameText_TextChanged);
            // 
            // typeSetPicker
            // 
            this.typeSetPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.typeSetPicker.Location = new System.Drawing.Point(101, 224);
            this.typeSetPicker.Name = "typeSetPicker";
            this.typeSetPicker.Project = null;
            this.typeSetPicker.Size = new System.Drawing.Size(259, 22);
            this.typeSetPicker.TabIndex = 10;
            this.typeSetPicker.TypeSet = null;
            this.typeSetPicker.TypeSetName = null;
            this.typeSetPicker.TypeSetChanged += new ElleRen.Controls.TypeSetChoice.TypeSetChangedEventHandler(this.typeSetPicker_TypeSetChanged);
            // 
            // diagramChoiceControl
            // 
            this.diagramChoiceControl.AutoHideScrollbar = true;
            this.diagramChoiceControl.BackColor = System.Drawing.Color.White;
            this.diagramChoiceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramChoiceControl.ForeColor = System.Drawing.Color.Black;
            this.diagramChoiceControl.IconSize = new System.Drawing.Size(32, 32);
            this.diagramChoiceControl.Location = new System.Drawing.Point(10, 36);
            this.diagramChoiceControl.Name = "diagramChoiceControl";
            this.diagramChoiceControl.ScrollBarY = 0;
            this.diagramChoiceControl.Size = new System.Drawing.Size(199, 389);
            this.diagramChoiceControl.TabIndex = 1;
            this.diagramChoiceControl.DiagramSelected += new ElleRen.Controls.NewDiagramMenu.DiagramChoiceControl.DiagramSelectedEventHandler(this.DiagramChoiceControl_DiagramSelected);
            // 
            // addDiagramLabel
            // 
            this.addDiagramLabel.AutoSize = true;
            this.addDiagramLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.addDiagramLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.addDiagramLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(28)))), ((int)(((byte)(98)))));
            this.addDiagramLabel.Location = new System.Drawing.Point(10, 10);
            this.addDiagramLabel.Name = "addDiagramLabel";
            this.addDiagramLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.addDiagramLabel.Size = new System.Drawing.Size(81, 26);
            this.addDiagramLabel.TabIndex = 0;
            this.addDiagramLabel.Text = "Properties";
            // 
            // ProjectForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.mainSplitContainer);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProjectForm";
            this.Size = new System.Drawing.Size(594, 435);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.ProjectForm_Activated);
            this.Load += new System.EventHandler(this.ProjectForm_Load);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel1.PerformLayout();
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            this.mainSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
