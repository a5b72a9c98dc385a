/*
 * A WinForms control that edits one use case in a tabbed layout: a general page with name, custom
 * ID and definition fields, and pages for the main success scenario, extensions, tech and data
 * variations, special requirements and open issues. Assigning UseCase passes the use case, and for
 * four editors its project, to the child editors, then writes item counts into the tab headers.
 * Name and ID edits reach the model as commands run by the project once their text box is
 * validated. Each child editor's DataChanged event recounts the headers, and RefreshData rebinds
 * the list editors unless one refresh is being skipped.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls.CustomTabControl;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Forms.UseCases
{
    public class UseCaseEditorControl : UserControl, ILocalizable
    {
        UmlUseCase useCase;
        /// <summary>
        /// When true, the next RefreshData call skips rebinding and clears the flag, so exactly one
        /// refresh is skipped.
        /// </summary>
        bool suppressRefresh;

        private TabPage flowTabPage;
        private TabPage generalTabPage;
        private TabControl tabControl;
        private ThemedTextBox idTextBox;
        private Label idLabel;
        private ThemedTextBox nameTextBox;
        private Label nameLabel;
        private UseCaseDefinitionFieldsControl useCaseDefinitionControl;
        private TabPage extensionsTabPage;
        private TabPage techDataVariationsTabPage;
        private TabPage openIssuesTabPage;
        private TabPage specialRequirementsTabPage;
        private ExtensionsEditorControl extensionsEditorControl;
        private TechDataVariationsEditorControl techDataVariationsEditorControl;
        private RequirementListEditor requirementListEditor;
        private OpenIssuesEditor openIssuesEditor;
        private MainSuccessScenarioEditorControl mainSuccessScenarioEditorControl;

        private IContainer components = null;

        public string LocalizedFormName
        {
            get { return "UseCaseEditorControl"; }
        }

        /// <summary>
        /// Hidden from designer serialization, so the designer never writes a use case into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UmlUseCase UseCase
        {
            get { return useCase; }
            set
            {
                useCase = value;
                // Binding runs on every assignment; assigning null stores null but leaves the
                // controls showing the previous use case, since BindUseCase returns early.
                BindUseCase();
            }
        }

        /// <summary>
        /// Null while no use case is bound, which makes the validated handlers drop edits.
        /// </summary>
        private Project Project
        {
            get { return useCase == null ? null : useCase.Project; }
        }

        public UseCaseEditorControl()
        {
            InitializeComponent();
            ApplyLocalization();
            tabControl.Alignment = TabAlignment.Left;
        }

        /// <summary>
        /// Applies the localizer to this control's tree and returns it so callers can reuse it for
        /// further lookups.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public void CommitData()
        {
            // Only the main success scenario editor is asked to commit; the other editors get no
            // call here.
            mainSuccessScenarioEditorControl.CommitData();
        }

        private void NameTextBox_Validated(object sender, EventArgs e)
        {
            if (Project != null)
            {
                // The rename goes through Project.Execute as a command instead of setting Name
                // directly, and it runs on every validation, even when the text is unchanged.
                Project.Execute(new RenameModelElementCommand(useCase, nameTextBox.Text));
            }
        }

        private void IdTextBox_Validated(object sender, EventArgs e)
        {
            if (Project != null)
            {
                Project.Execute(new SetCustomIDCommand(useCase, idTextBox.Text));
            }
        }

        private void BindUseCase()
        {
            if (useCase == null)
                return;

            // Name and ID are copied only here, so RefreshData does not update these two boxes.
            idTextBox.Text = useCase.CustomID;
            nameTextBox.Text = useCase.Name;
            // Each of these four editors receives the project before the use case; the open issues
            // and requirement editors receive only the use case.
            useCaseDefinitionControl.Project = useCase.Project;
            useCaseDefinitionControl.UseCase = useCase;
            mainSuccessScenarioEditorControl.Project = useCase.Project;
            mainSuccessScenarioEditorControl.UseCase = useCase;
            techDataVariationsEditorControl.Project = useCase.Project;
            techDataVariationsEditorControl.UseCase = useCase;
            extensionsEditorControl.Project = useCase.Project;
            extensionsEditorControl.UseCase = useCase;
            openIssuesEditor.UseCase = useCase;
            requirementListEditor.UseCase = useCase;
            // Runs last, so the counts read the same use case the editors were just given.
            UpdateTabPageHeaders();
        }

        private void UpdateTabPageHeaders()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            // With no BetterTabControl wrapper the headers are left unchanged.
            BetterTabControl betterTabControl = BetterTabControl.GetFor(tabControl);
            if (betterTabControl != null)
            {
                BetterTabPage page;
                page = betterTabControl.GetTabPage(flowTabPage);
                // Each header is the localized key plus a count when non-zero: three flow events
                // give "<MainSuccessScenario text> (3)", and zero gives the plain text with no
                // suffix.
                page.Text = localizer.Get("MainSuccessScenario", true) + (useCase.FlowEvents.Count > 0 ? " (" + useCase.FlowEvents.Count.ToString() + ")" : "");
                page = betterTabControl.GetTabPage(extensionsTabPage);
                page.Text = localizer.Get("Extensions", true) + (useCase.AlternativeFlowEvents.Count > 0 ? " (" + useCase.AlternativeFlowEvents.Count.ToString() + ")" : "");
                page = betterTabControl.GetTabPage(techDataVariationsTabPage);
                page.Text = localizer.Get("TechDataVariations", true) + (useCase.TechAndDataVariations.Count > 0 ? " (" + useCase.TechAndDataVariations.Count.ToString() + ")" : "");
                page = betterTabControl.GetTabPage(specialRequirementsTabPage);
                page.Text = localizer.Get("SpecialRequirements", true) + (useCase.SpecialRequirements.Count > 0 ? " (" + useCase.SpecialRequirements.Count.ToString() + ")" : "");
                page = betterTabControl.GetTabPage(openIssuesTabPage);
                page.Text = localizer.Get("OpenIssues", true) + (useCase.OpenIssues.Count > 0 ? " (" + useCase.OpenIssues.Count.ToString() + ")" : "");
            }
        }

        /// <summary>
        /// Rebinds the child editors from the current use case but does not recount the tab
        /// headers.
        /// </summary>
        public void RefreshData()
        {
            if (!suppressRefresh)
            {
                mainSuccessScenarioEditorControl.BindUseCase();
                extensionsEditorControl.BindUseCase();
                techDataVariationsEditorControl.BindUseCase();
                openIssuesEditor.BindData();
                requirementListEditor.BindData();
            }
            else
            {
                suppressRefresh = false;
            }
        }

        private void TabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == flowTabPage)
            {
                useCaseDefinitionControl.Focus();
            }
        }

        /// <summary>
        /// Returns the main scenario editor as the context editor only while the flow tab is
        /// selected; every other tab yields null.
        /// </summary>
        public IContextEditor Activate()
        {
            if (tabControl.SelectedTab == flowTabPage)
            {
                mainSuccessScenarioEditorControl.Focus();
                return mainSuccessScenarioEditorControl;
            }
            else
                return null;
        }

        /// <summary>
        /// All five DataChanged handlers do the same thing: recount the tab headers after a child
        /// editor changes the use case.
        /// </summary>
        private void ExtensionsEditorControl_DataChanged(object sender, EventArgs e)
        {
            UpdateTabPageHeaders();
        }

        private void TechDataVariationsEditorControl_DataChanged(object sender, EventArgs e)
        {
            UpdateTabPageHeaders();
        }

        private void RequirementListEditor_DataChanged(object sender, EventArgs e)
        {
            UpdateTabPageHeaders();
        }

        private void OpenIssuesEditor_DataChanged(object sender, EventArgs e)
        {
            UpdateTabPageHeaders();
        }

        private void MainSuccessScenarioEditorControl_DataChanged(object sender, EventArgs e)
        {
            UpdateTabPageHeaders();
        }

        /// <summary>
        /// Only the Extension and TechAndDataVariation kinds are handled; any other kind does
        /// nothing.
        /// </summary>
        private void MainSuccessScenarioEditorControl_FlowEventExtensionCreated(object sender, FlowEventEventArgs e)
        {
            BetterTabControl betterTabControl = BetterTabControl.GetFor(tabControl);
            if (e.Kind == FlowEventKind.Extension)
            {
                betterTabControl.SwitchToTab(betterTabControl.GetTabPage(extensionsTabPage));
                // Rebinding after switching tabs gives the target editor the newly created flow
                // event and updates the counts before StartEditing opens that event.
                BindUseCase();
                extensionsEditorControl.StartEditing(e.FlowEvent);
            }
            else if (e.Kind == FlowEventKind.TechAndDataVariation)
            {
                betterTabControl.SwitchToTab(betterTabControl.GetTabPage(techDataVariationsTabPage));
                BindUseCase();
                techDataVariationsEditorControl.StartEditing(e.FlowEvent);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds six tab pages in the order General, Flow, Extensions, TechDataVariations,
        /// SpecialRequirements, OpenIssues. Page texts carry "##"-prefixed names that match the
        /// keys UpdateTabPageHeaders looks up. The extensions and tech-data editors are created
        /// with AllowExtensionsCreation off.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowTabPage = new TabPage();
            this.generalTabPage = new TabPage();
            this.useCaseDefinitionControl = new UseCaseDefinitionFieldsControl();
            this.idTextBox = new ThemedTextBox();
            this.idLabel = new Label();
            this.nameTextBox = new ThemedTextBox();
            this.nameLabel = new Label();
            this.tabControl = new TabControl();
            this.extensionsTabPage = new TabPage();
            this.extensionsEditorControl = new ExtensionsEditorControl();
            this.techDataVariationsTabPage = new TabPage();
            this.techDataVariationsEditorControl = new TechDataVariationsEditorControl();
            this.specialRequirementsTabPage = new TabPage();
            this.requirementListEditor = new RequirementListEditor();
            this.openIssuesTabPage = new TabPage();
            this.openIssuesEditor = new OpenIssuesEditor();
            this.mainSuccessScenarioEditorControl = new MainSuccessScenarioEditorControl();
            this.flowTabPage.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.extensionsTabPage.SuspendLayout();
            this.techDataVariationsTabPage.SuspendLayout();
            this.specialRequirementsTabPage.SuspendLayout();
            this.openIssuesTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowTabPage
            // 
            this.flowTabPage.Controls.Add(this.mainSuccessScenarioEditorControl);
            this.flowTabPage.Location = new Point(4, 24);
            this.flowTabPage.Name = "flowTabPage";
            this.flowTabPage.Padding = new Padding(3);
            this.flowTabPage.Size = new Size(522, 568);
            this.flowTabPage.TabIndex = 1;
            this.flowTabPage.Text = "##MainSuccessScenario";
            this.flowTabPage.UseVisualStyleBackColor = true;
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.useCaseDefinitionControl);
            this.generalTabPage.Controls.Add(this.idTextBox);
            this.generalTabPage.Controls.Add(this.idLabel);
            this.generalTabPage.Controls.Add(this.nameTextBox);
            this.generalTabPage.Controls.Add(this.nameLabel);
            this.generalTabPage.Location = new Point(4, 24);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new Padding(3);
            this.generalTabPage.Size = new Size(522, 568);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "##General";
            this.generalTabPage.UseVisualStyleBackColor = true;
            // 
            // useCaseDefinitionControl
            // 
            this.useCaseDefinitionControl.CommandExecutionMode = DefinitionCommandExecutionMode.ImmediateExection;
            this.useCaseDefinitionControl.Dock = DockStyle.Fill;
            this.useCaseDefinitionControl.Location = new Point(3, 3);
            this.useCaseDefinitionControl.Name = "useCaseDefinitionControl";
            this.useCaseDefinitionControl.Size = new Size(516, 562);
            this.useCaseDefinitionControl.TabIndex = 4;
            // 
            // idTextBox
            // 
            this.idTextBox.AcceptsReturn = true;
            this.idTextBox.AcceptsTab = false;
            this.idTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.idTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.idTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.idTextBox.AutoHeight = true;
            this.idTextBox.BackColor = SystemColors.Window;
            this.idTextBox.BorderColor = SystemColors.WindowFrame;
            this.idTextBox.CharacterCasing = CharacterCasing.Normal;
            this.idTextBox.Location = new Point(130, 32);
            this.idTextBox.MaxLength = 32767;
            this.idTextBox.Modified = false;
            this.idTextBox.Multiline = false;
            this.idTextBox.Name = "idTextBox";
            this.idTextBox.PasswordChar = '\0';
            this.idTextBox.ReadOnly = false;
            this.idTextBox.ScrollBars = ScrollBars.Vertical;
            this.idTextBox.SelectedText = "";
            this.idTextBox.SelectionLength = 0;
            this.idTextBox.SelectionStart = 0;
            this.idTextBox.ShowBorder = true;
            this.idTextBox.Size = new Size(386, 22);
            this.idTextBox.TabIndex = 3;
            this.idTextBox.TextAlign = HorizontalAlignment.Left;
            this.idTextBox.UseDefaultTheme = true;
            this.idTextBox.UseSystemPasswordChar = false;
            this.idTextBox.UseSystemTheme = true;
            this.idTextBox.WaterMarkText = "";
            this.idTextBox.WordWrap = true;
            this.idTextBox.Validated += new EventHandler(this.IdTextBox_Validated);
            // 
            // idLabel
            // 
            this.idLabel.AutoSize = true;
            this.idLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point);
            this.idLabel.Location = new Point(6, 35);
            this.idLabel.Name = "idLabel";
            this.idLabel.Size = new Size(36, 13);
            this.idLabel.TabIndex = 2;
            this.idLabel.Text = "##ID";
            // 
            // nameTextBox
            // 
            this.nameTextBox.AcceptsReturn = true;
            this.nameTextBox.AcceptsTab = false;
            this.nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.nameTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.nameTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.nameTextBox.AutoHeight = true;
            this.nameTextBox.BackColor = SystemColors.Window;
            this.nameTextBox.BorderColor = SystemColors.WindowFrame;
            this.nameTextBox.CharacterCasing = CharacterCasing.Normal;
            this.nameTextBox.Location = new Point(130, 6);
            this.nameTextBox.MaxLength = 32767;
            this.nameTextBox.Modified = false;
            this.nameTextBox.Multiline = false;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.PasswordChar = '\0';
            this.nameTextBox.ReadOnly = false;
            this.nameTextBox.ScrollBars = ScrollBars.Vertical;
            this.nameTextBox.SelectedText = "";
            this.nameTextBox.SelectionLength = 0;
            this.nameTextBox.SelectionStart = 0;
            this.nameTextBox.ShowBorder = true;
            this.nameTextBox.Size = new Size(386, 22);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.TextAlign = HorizontalAlignment.Left;
            this.nameTextBox.UseDefaultTheme = true;
            this.nameTextBox.UseSystemPasswordChar = false;
            this.nameTextBox.UseSystemTheme = true;
            this.nameTextBox.WaterMarkText = "";
            this.nameTextBox.WordWrap = true;
            this.nameTextBox.Validated += new EventHandler(this.NameTextBox_Validated);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point);
            this.nameLabel.Location = new Point(6, 9);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(55, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "##Name";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.generalTabPage);
            this.tabControl.Controls.Add(this.flowTabPage);
            this.tabControl.Controls.Add(this.extensionsTabPage);
            this.tabControl.Controls.Add(this.techDataVariationsTabPage);
            this.tabControl.Controls.Add(this.specialRequirementsTabPage);
            this.tabControl.Controls.Add(this.openIssuesTabPage);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(530, 596);
            this.tabControl.TabIndex = 0;
            this.tabControl.Selected += new TabControlEventHandler(this.TabControl_Selected);
            // 
            // extensionsTabPage
            // 
            this.extensionsTabPage.Controls.Add(this.extensionsEditorControl);
            this.extensionsTabPage.Location = new Point(4, 24);
            this.extensionsTabPage.Name = "extensionsTabPage";
            this.extensionsTabPage.Padding = new Padding(3);
            this.extensionsTabPage.Size = new Size(522, 568);
            this.extensionsTabPage.TabIndex = 2;
            this.extensionsTabPage.Text = "##Extensions";
            this.extensionsTabPage.UseVisualStyleBackColor = true;
            // 
            // extensionsEditorControl
            // 
            this.extensionsEditorControl.AssociatedProcessor = null;
            this.extensionsEditorControl.CommandExecutionMode = DefinitionCommandExecutionMode.ImmediateExection;
            this.extensionsEditorControl.Dock = DockStyle.Fill;
            this.extensionsEditorControl.Location = new Point(3, 3);
            this.extensionsEditorControl.Name = "extensionsEditorControl";
            this.extensionsEditorControl.Size = new Size(516, 562);
            this.extensionsEditorControl.TabIndex = 1;
            this.extensionsEditorControl.DataChanged += new EventHandler(this.ExtensionsEditorControl_DataChanged);
            this.extensionsEditorControl.AllowExtensionsCreation = false;
            // 
            // techDataVariationsTabPage
            // 
            this.techDataVariationsTabPage.Controls.Add(this.techDataVariationsEditorControl);
            this.techDataVariationsTabPage.Location = new Point(4, 24);
            this.techDataVariationsTabPage.Name = "techDataVariationsTabPage";
            this.techDataVariationsTabPage.Padding = new Padding(3);
            this.techDataVariationsTabPage.Size = new Size(522, 568);
            this.techDataVariationsTabPage.TabIndex = 3;
            this.techDataVariationsTabPage.Text = "##TechDataVariations";
            this.techDataVariationsTabPage.UseVisualStyleBackColor = true;
            // 
            // techDataVariationsEditorControl
            // 
            this.techDataVariationsEditorControl.AssociatedProcessor = null;
            this.techDataVariationsEditorControl.CommandExecutionMode = DefinitionCommandExecutionMode.ImmediateExection;
            this.techDataVariationsEditorControl.Dock = DockStyle.Fill;
            this.techDataVariationsEditorControl.Location = new Point(3, 3);
            this.techDataVariationsEditorControl.Name = "techDataVariationsEditorControl";
            this.techDataVariationsEditorControl.Size = new Size(516, 562);
            this.techDataVariationsEditorControl.TabIndex = 2;
            this.techDataVariationsEditorControl.DataChanged += new EventHandler(this.TechDataVariationsEditorControl_DataChanged);
            this.techDataVariationsEditorControl.AllowExtensionsCreation = false;
            // 
            // specialRequirementsTabPage
            // 
            this.specialRequirementsTabPage.Controls.Add(this.requirementListEditor);
            this.specialRequirementsTabPage.Location = new Point(4, 24);
            this.specialRequirementsTabPage.Name = "specialRequirementsTabPage";
            this.specialRequirementsTabPage.Padding = new Padding(3);
            this.specialRequirementsTabPage.Size = new Size(522, 568);
            this.specialRequirementsTabPage.TabIndex = 5;
            this.specialRequirementsTabPage.Text = "##SpecialRequirements";
            this.specialRequirementsTabPage.UseVisualStyleBackColor = true;
            // 
            // requirementListEditor
            // 
            this.requirementListEditor.Dock = DockStyle.Fill;
            this.requirementListEditor.Location = new Point(3, 3);
            this.requirementListEditor.Name = "requirementListEditor";
            this.requirementListEditor.Size = new Size(516, 562);
            this.requirementListEditor.TabIndex = 0;
            this.requirementListEditor.DataChanged += new EventHandler(this.RequirementListEditor_DataChanged);
            // 
            // openIssuesTabPage
            // 
            this.openIssuesTabPage.Controls.Add(this.openIssuesEditor);
            this.openIssuesTabPage.Location = new Point(4, 24);
            this.openIssuesTabPage.Name = "openIssuesTabPage";
            this.openIssuesTabPage.Padding = new Padding(3);
            this.openIssuesTabPage.Size = new Size(522, 568);
            this.openIssuesTabPage.TabIndex = 4;
            this.openIssuesTabPage.Text = "##OpenIssues";
            this.openIssuesTabPage.UseVisualStyleBackColor = true;
            // 
            // openIssuesEditor
            // 
            this.openIssuesEditor.Dock = DockStyle.Fill;
            this.openIssuesEditor.Location = new Point(3, 3);
            this.openIssuesEditor.Name = "openIssuesEditor";
            this.openIssuesEditor.Size = new Size(516, 562);
            this.openIssuesEditor.TabIndex = 0;
            this.openIssuesEditor.DataChanged += new EventHandler(this.OpenIssuesEditor_DataChanged);
            // 
            // mainSuccessScenarioEditorControl
            // 
            this.mainSuccessScenarioEditorControl.AssociatedProcessor = null;
            this.mainSuccessScenarioEditorControl.CommandExecutionMode = DefinitionCommandExecutionMode.ImmediateExection;
            this.mainSuccessScenarioEditorControl.Dock = DockStyle.Fill;
            this.mainSuccessScenarioEditorControl.Location = new Point(3, 3);
            this.mainSuccessScenarioEditorControl.Name = "mainSuccessScenarioEditorControl";
            this.mainSuccessScenarioEditorControl.Size = new Size(516, 562);
            this.mainSuccessScenarioEditorControl.TabIndex = 0;
            this.mainSuccessScenarioEditorControl.DataChanged += new EventHandler(this.MainSuccessScenarioEditorControl_DataChanged);
            this.mainSuccessScenarioEditorControl.FlowEventExtensionCreated += new FlowEventEventHandler(this.MainSuccessScenarioEditorControl_FlowEventExtensionCreated);
            // 
            // UseCaseEditorControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.tabControl);
            this.Name = "UseCaseEditorControl";
            this.Size = new Size(530, 596);
            this.flowTabPage.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.generalTabPage.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.extensionsTabPage.ResumeLayout(false);
            this.techDataVariationsTabPage.ResumeLayout(false);
            this.specialRequirementsTabPage.ResumeLayout(false);
            this.openIssuesTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
