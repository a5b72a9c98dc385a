/*
 * A Windows Forms user control that shows the definition fields of one UmlUseCase and turns user
 * edits into undoable project commands. Assigning UseCase, and loading the control, runs
 * BindUseCase, which fills the editors from the model while the initializing flag keeps the
 * stakeholder change handler quiet. Each editor's Validated handler raises DataChanged and then,
 * in immediate mode, executes a single Set…Command through Project. In ConfirmedExecution mode
 * nothing is executed; the owner later calls GetCommand, which compares every editor with the use
 * case and bundles the differing fields into one CombinedCommand. Project is read while binding
 * stakeholders, so it needs to be set before a non-null UseCase is assigned.
 */
namespace ElleRen.Forms.UseCases
{
	#region Using Directives

	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using GarreTix.Common;
	using GarreTix.Common.CommonInterfaces;
	using GarreTix.Common.Commands;
	using GarreTix.Common.TextRendering;
	using GarreTix.Controls.EnhancedList;
	using GarreTix.Controls.ThemedControls;
	using GarreTix.Localization;
	using ElleRen.Core.Commands.PropertiesCommands;
	using ElleRen.Core.DiagramItems.Uml;
	using ElleRen.Core.Projecting;
	using ElleRen.Controls.MultiValueComboBoxControl;
	using ElleRen.Core.Commands;
	using System.Linq;
	using ElleRen.Core;
	using ElleRen.Core.DiagramItems.UmlObjects;
	using ElleRen.Core.TextRendering;
	using Command = GarreTix.Common.Commands.Command;
	using CombinedCommand = GarreTix.Common.Commands.CombinedCommand;
	using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
	#endregion

	/// <summary>
	/// Hosts the editors laid out in InitializeComponent and keeps the use case and project they
	/// write to.
	/// </summary>
	public class UseCaseDefinitionFieldsControl : UserControl, ILocalizable
	{
		#region Private Members

		private SpecializedLocalizer typeLocalizer;

		/// <summary>
		/// True only while BindUseCase copies model values into the editors; the stakeholder
		/// SelectedItemsChanged handler checks it so that loading values does not execute a
		/// SetUseCaseStakeholdersCommand. The Validated handlers do not check it.
		/// </summary>
		private bool initializing = false;

		private UmlUseCase useCase = null;
		
		private Project project = null;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Localization runs after InitializeComponent so the child controls already exist when
		/// AutoLocalizeControl processes this control.
		/// </summary>
		public UseCaseDefinitionFieldsControl()
		{
			this.InitializeComponent();
			this.ApplyLocalization();
		}

		#endregion

		#region Localization

		public string LocalizedFormName
		{
			get { return "UseCaseEditorControl"; }
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised by every edit handler before the execution-mode check, so listeners hear of edits
		/// in both modes, including edits that execute no command.
		/// </summary>
		public event EventHandler DataChanged;

		private void OnDataChanged(EventArgs e)
		{
			if (DataChanged != null)
				DataChanged(this, e);
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Chooses whether the edit handlers execute their commands at once or leave them for
		/// GetCommand; the default is set on the backing field below.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DefinitionCommandExecutionMode CommandExecutionMode
		{
			get
			{
				return this.commandExecutionMode;
			}
			set
			{
				this.commandExecutionMode = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UmlUseCase UseCase
		{
			get
			{
				return this.useCase;
			}
			// ActiveElement is handed to the description editor before binding, so the editor
			// already refers to the new use case when BindUseCase fills it.
			set
			{
				this.useCase = value;
				this.briefDescriptionTextBox.ActiveElement = this.useCase;
				this.BindUseCase();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Project Project
		{
			get
			{
				return this.project;
			}
			// Does not rebind; actor lists stay as they were until the next BindUseCase, such as
			// the one in OnLoad.
			set
			{
				this.project = value;
				this.briefDescriptionTextBox.Project = value;
			}
		}

		#endregion

		#region Protected Members

		/// <summary>
		/// Rebinding on load shows values that were assigned before the control was loaded. Because
		/// BindComboBoxes runs before the null check in BindUseCase, the fixed lists are filled
		/// even if no use case was ever set.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.BindUseCase();
		}

		#endregion

		#region Private Members

		private DefinitionCommandExecutionMode commandExecutionMode = DefinitionCommandExecutionMode.ImmediateExection;

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);

			localizer.AutoLocalizeControl(this);

			this.typeLocalizer = Localizer.Instance.GetSpecializedLocalizer("Types", "UseCase");

			return localizer;
		}

		/// <summary>
		/// Guards BindComboBoxes; those combo boxes are never cleared, so without the flag each
		/// rebind would append the fixed lists again as duplicates.
		/// </summary>
		private bool comboBoxesInitialized = false;

		/// <summary>
		/// Order matters: the flag is raised first, the description selection is saved before the
		/// editor's text is replaced and restored afterwards, and the flag is cleared only at the
		/// end. With a null use case the method returns early and the fields keep whatever they
		/// showed before.
		/// </summary>
		private void BindUseCase()
		{
			this.initializing = true;

			this.briefDescriptionTextBox.SaveSelection();

			this.BindComboBoxes();

			if (this.useCase == null)
			{
				this.initializing = false;
				return;
			}

			// Refills the primary actor list from the project on every bind, unlike the fixed
			// lists.
			this.BindActors(this.Project);

			// prepare description
			FormattedText description = new FormattedText(this.useCase.FormattedDescription);

			// create an updater
			FormattedTextUpdater updater = new FormattedTextUpdater(this.Project, description);

			// update dynamic parts
			updater.UpdateDynamicParts();

			// The description editor receives a copy whose dynamic parts were refreshed against
			// the project; the use case's own FormattedDescription object is left untouched.
			idTextBox.Text = this.useCase.CustomID;
			this.briefDescriptionTextBox.FormattedText = description;
			this.primaryActorComboBox.SelectedValue = this.useCase.PrimaryActor;
			this.scopeComboBox.SelectedValue = this.useCase.DesignScope;
			this.scopeTextBox.Text = this.useCase.DesignScopeName;
			this.levelComboBox.SelectedValue = this.useCase.GoalLevel;
			this.stateComboBox.SelectedValue = this.useCase.State;
			this.priorityComboBox.SelectedValue = this.useCase.Priority;
			this.minimalGuaranteesTextBox.Text = this.useCase.MinimalGuarantees;
			this.successGuaranteesTextBox.Text = this.useCase.SuccessGuarantees;
			this.triggersTextBox.Text = this.useCase.Triggers;
			this.frequencyOfUseTextBox.Text = this.useCase.FrequencyOfUse;
			this.preconditionTextBox.Text = this.useCase.PreCondition;

			// Stakeholder choices are rebuilt from every actor in the project, and the previous
			// selection is dropped before the use case's stakeholders are selected again.
			this.stakeholderMultiValueComboBox.AvailableItems.Clear();
			this.stakeholderMultiValueComboBox.ClearSelectedItems();

			foreach(UmlActor actor in this.project.FindModelElements(x => x is UmlActor).OfType<UmlActor>().ToList())
			{
				stakeholderMultiValueComboBox.AvailableItems.Add(new StakeholderItem(actor.Name, actor));
			}
			
			foreach(UmlActor actor in this.useCase.Stakeholders)
			{
				// Reusing the list entry for an actor keeps the selected item and the available
				// item the same object; an actor missing from the project gets a fresh item.
				this.stakeholderMultiValueComboBox.AddSelectedItem(this.FindOrCreateStakeholderItem(stakeholderMultiValueComboBox, actor));
			}
			
			// Redraws once after the whole batch of item changes.
			this.stakeholderMultiValueComboBox.RefreshContent();
						
			this.briefDescriptionTextBox.RestoreSelection();

			this.initializing = false;
		}

		private void BindComboBoxes()
		{
			if (this.comboBoxesInitialized)
				return;

			this.BindPriorities();
			this.BindDesignScopes();
			this.BindGoalLevels();
			this.BindStates();

			this.comboBoxesInitialized = true;
		}

		/// <summary>
		/// With a null project the actor list is left unchanged rather than cleared.
		/// </summary>
		private void BindActors(Project project)
		{
			if (project != null)
			{
				this.primaryActorComboBox.Clear();

				IEnumerable<IModelElement> actors = project.GetElements(true, true, true, null).Where(x => x is UmlActor);

				foreach (IModelElement actor in actors)
				{
					this.primaryActorComboBox.AddItem(actor);
				}
			}
		}

		private void BindPriorities()
		{
			foreach (Priority priority in Priority.Priorities)
			{
				priorityComboBox.AddItem(priority);
			}
		}

		/// <summary>
		/// Scopes, levels and states are wrapped in IconEnumerationListItem, whereas priorities are
		/// added directly.
		/// </summary>
		private void BindDesignScopes()
		{
			foreach (DesignScope designScope in DesignScope.DesignScopes)
			{
				scopeComboBox.AddItem(new IconEnumerationListItem(designScope));
			}
		}

		private void BindGoalLevels()
		{
			foreach (GoalLevel goalLevel in GoalLevel.GoalLevels)
			{
				levelComboBox.AddItem(new IconEnumerationListItem(goalLevel));
			}
		}

		private void BindStates()
		{
			foreach (UseCaseState state in UseCaseState.States)
			{
				stateComboBox.AddItem(new IconEnumerationListItem(state));
			}
		}

		#endregion
		#region Event Handlers


		/// <summary>
		/// The pattern shared by every edit handler: with no project nothing happens, not even
		/// DataChanged; otherwise DataChanged fires, and only in immediate mode is a command built
		/// from the editor's current value and executed. It runs on every validation, whether or
		/// not the value changed.
		/// </summary>
		private void ScopeComboBox_Validated(object sender, EventArgs e)
		{
			if (this.Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);

			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;

			this.Project.Execute(new SetUseCaseDesignScopeCommand(this.useCase, (DesignScope)scopeComboBox.SelectedItem));
		}

		private void PrimaryActorComboBox_Validated(object sender, EventArgs e)
		{
			if (this.Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);

			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;

			// A direct cast of a null selection yields null, so the command then receives no
			// actor.
			this.Project.Execute(new SetUseCasePrimaryActorCommand(this.useCase, (UmlActor)this.primaryActorComboBox.SelectedItem)
			);
		}

		private void LevelComboBox_Validated(object sender, EventArgs e)
		{
			if (this.Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);

			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;

			this.Project.Execute(new SetUseCaseGoalLevelCommand(this.useCase, (GoalLevel)this.levelComboBox.SelectedItem));
		}

		private void PreconditionTextBox_Validated(object sender, EventArgs e)
		{
			if (this.Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);

			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;

			this.Project.Execute(new SetUseCasePreConditionCommand(this.useCase, this.preconditionTextBox.Text));
		}

		private void MinimalGuaranteesTextBox_Validated(object sender, EventArgs e)
		{
			if (this.Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);

			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;
			
			this.Project.Execute(new SetUseCaseMinimalGuaranteesCommand(this.useCase, this.minimalGuaranteesTextBox.Text));
		}

		private void SuccessGuaranteesTextBox_Validated(object sender, EventArgs e)
		{
			if (this.Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);

			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;

			this.Project.Execute(new SetUseCaseSuccessGuaranteesCommand(this.useCase, this.successGuaranteesTextBox.Text));
		}

		private void TriggersTextBox_Validated(object sender, EventArgs e)
		{
			if (this.Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);

			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;

			this.Project.Execute(new SetUseCaseTriggersCommand(this.useCase, this.triggersTextBox.Text));
		}

		private void FrequencyOfUseTextBox_Validated(object sender, EventArgs e)
		{
			if (this.Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);
			
			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;

			this.Project.Execute(new SetUseCaseFrequencyOfUseCommand(this.useCase, this.frequencyOfUseTextBox.Text));
		}

		private void PriorityComboBox_Validated(object sender, EventArgs e)
		{
			if (this.Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);

			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;

			this.Project.Execute(new SetUseCasePriorityCommand(this.useCase, (Priority)this.priorityComboBox.SelectedItem));
		}

		private void StateComboBox_Validated(object sender, EventArgs e)
		{
			if (this.Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);

			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;

			this.Project.Execute(new SetUseCaseStateCommand(this.useCase, (UseCaseState)this.stateComboBox.SelectedItem));
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Builds a command only for fields whose editor value differs from the use case, in the
		/// order checked here; for example, changing only triggers and priority yields two
		/// commands. With no differences the CombinedCommand is empty. UseCase must be non-null,
		/// since every comparison dereferences it.
		/// </summary>
		public Command GetCommand()
		{
			List<Command> individualCommands = new List<Command>();

			if (this.briefDescriptionTextBox.FormattedText != this.useCase.FormattedDescription)
				individualCommands.Add(new SetUseCaseDescriptionCommand(this.useCase, this.briefDescriptionTextBox.FormattedText));

			if (this.preconditionTextBox.Text != this.useCase.PreCondition)
				individualCommands.Add(new SetUseCasePreConditionCommand(this.useCase, this.preconditionTextBox.Text));

			if (this.minimalGuaranteesTextBox.Text != this.useCase.MinimalGuarantees)
				individualCommands.Add(new SetUseCaseMinimalGuaranteesCommand(this.useCase, this.minimalGuaranteesTextBox.Text));

			if (this.successGuaranteesTextBox.Text != this.useCase.SuccessGuarantees)
				individualCommands.Add(new SetUseCaseSuccessGuaranteesCommand(this.useCase, this.successGuaranteesTextBox.Text));

			if (this.triggersTextBox.Text != this.useCase.Triggers)
				individualCommands.Add(new SetUseCaseTriggersCommand(this.useCase, this.triggersTextBox.Text));

			if (this.frequencyOfUseTextBox.Text != this.useCase.FrequencyOfUse)
				individualCommands.Add(new SetUseCaseFrequencyOfUseCommand(this.useCase, this.frequencyOfUseTextBox.Text));

			// The selections are read with as, so an item that is not of the expected type
			// compares as null.
			if (this.primaryActorComboBox.SelectedItem as UmlActor != this.useCase.PrimaryActor)
				individualCommands.Add(new SetUseCasePrimaryActorCommand(this.useCase, this.primaryActorComboBox.SelectedItem as UmlActor));

			List<UmlActor> selectedStakeholders = this.GetStakeholders();

			// SequenceEqual is order-sensitive: stored stakeholders [A, B] against a selection of
			// [B, A] count as a change and produce a command.
			if (!selectedStakeholders.SequenceEqual(this.useCase.Stakeholders))
				individualCommands.Add(new SetUseCaseStakeholdersCommand(this.useCase, selectedStakeholders));

			if (this.scopeComboBox.SelectedItem as DesignScope != this.useCase.DesignScope)
				individualCommands.Add(new SetUseCaseDesignScopeCommand(this.useCase, this.scopeComboBox.SelectedItem as DesignScope));

			if (this.scopeTextBox.Text != this.useCase.DesignScopeName)
				individualCommands.Add(new SetUseCaseDesignScopeNameCommand(this.useCase, this.scopeTextBox.Text));

			if (this.levelComboBox.SelectedItem as GoalLevel != this.useCase.GoalLevel)
				individualCommands.Add(new SetUseCaseGoalLevelCommand(this.useCase, this.levelComboBox.SelectedItem as GoalLevel));

			if (this.priorityComboBox.SelectedItem as Priority != this.useCase.Priority)
				individualCommands.Add(new SetUseCasePriorityCommand(this.useCase, this.priorityComboBox.SelectedItem as Priority));

			if (this.stateComboBox.SelectedItem as UseCaseState != this.useCase.State)
				individualCommands.Add(new SetUseCaseStateCommand(this.useCase, this.stateComboBox.SelectedItem as UseCaseState));

			return new CombinedCommand("ChangeUseCaseDefinition", individualCommands);
		}

		/// <summary>
		/// Only selected entries that are StakeholderItem instances wrapping a UmlActor are
		/// collected, in selection order; any other entry is left out.
		/// </summary>
		private List<UmlActor> GetStakeholders()
		{
			List<UmlActor> stakeholders = new List<UmlActor>();

			foreach (ValueItem item in stakeholderMultiValueComboBox.SelectedItems)
			{
				if (item is StakeholderItem stakeholderItem)
				{
					if (stakeholderItem.Value is UmlActor actor)
						stakeholders.Add(actor);
				}
			}

			return stakeholders;
		}
		#endregion

		private void BriefDescriptionTextBox_Validated(object sender, EventArgs e)
		{
			if (this.Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);

			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;

			this.Project.Execute(new SetUseCaseDescriptionCommand(this.useCase, briefDescriptionTextBox.FormattedText));
		}

		/// <summary>
		/// Swallows Enter so the keystroke neither inserts a line break into the multiline
		/// scope-name box nor is processed further.
		/// </summary>
		private void ScopeTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// The picker is limited to actors; if it is cancelled or returns something other than an
		/// actor, nothing changes and no event fires.
		/// </summary>
		private void AddStakeholderButton_Click(object sender, EventArgs e)
		{
			if (this.project == null)
				return;

			UmlActor actor;

			using (Dialogs.Pickers.ElementPickerForm form = new Dialogs.Pickers.ElementPickerForm(this.project, false))
			{
				form.Owner = this.ParentForm;
				form.Filter = x => x is UmlActor;

				if (form.ShowDialog() == DialogResult.OK && (actor = form.SelectedModelElement as UmlActor) != null)
				{
					this.stakeholderMultiValueComboBox.AddSelectedItem(this.FindOrCreateStakeholderItem(stakeholderMultiValueComboBox, actor));
					
					this.OnDataChanged(EventArgs.Empty);

					if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
						return;

					// Sends the whole selected list, not just the added actor, so the command
					// replaces the use case's stakeholders.
					this.Project.Execute(new SetUseCaseStakeholdersCommand(this.useCase, GetStakeholders()));
				}
			}
		}

		/// <summary>
		/// Finds the entry whose Value is this actor; a new item made here is returned without
		/// being added to AvailableItems.
		/// </summary>
		private StakeholderItem FindOrCreateStakeholderItem(MultiValueComboBox comboBox, UmlActor actor)
		{
			if (comboBox.AvailableItems.FirstOrDefault(x => x.Value == actor) is StakeholderItem existingItem)
				return existingItem;
			else
				return new StakeholderItem(actor.Name, actor);
		}

		private void ScopeTextBox_Validated(object sender, EventArgs e)
		{
			if (Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);

			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;

			this.Project.Execute(new SetUseCaseDesignScopeNameCommand(this.useCase, scopeTextBox.Text));
		}

		/// <summary>
		/// Skips changes made by BindUseCase, which are only a reload of stored values.
		/// </summary>
		private void MultiValueComboBox1_SelectedItemsChanged(object sender, EventArgs e)
		{
			if (initializing)
				return;

			if (this.Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);

			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;

			this.Project.Execute(new SetUseCaseStakeholdersCommand(this.useCase, this.GetStakeholders()));
		}

		private void IdTextBox_Validated(object sender, EventArgs e)
		{
			if (this.Project == null)
				return;

			this.OnDataChanged(EventArgs.Empty);

			if (this.CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
				return;

			this.Project.Execute(new SetCustomIDCommand(this.useCase, this.idTextBox.Text));
		}

		/// <summary>
		/// Moves the description label and editor up into the ID row and grows the editor so its
		/// bottom edge stays put. With the designer layout the editor's top is 30 and its height
		/// 133, so its bottom is 163; its top becomes 3 and its height 160.
		/// </summary>
		public void HideCustomIDField()
		{
			var requiredBottom = this.briefDescriptionTextBox.Bottom;

			this.idTextBox.Visible = false;
			this.idLabel.Visible = false;

			this.briefDescriptionLabel.Top = this.idLabel.Top;
			this.briefDescriptionTextBox.Top = this.idTextBox.Top;
			this.briefDescriptionTextBox.Height = requiredBottom - this.briefDescriptionTextBox.Top;
		}

		#region Component Designer generated code

		private IContainer components = null;

		private Label sateLabel;
		private ThemedComboBox stateComboBox;
		private ThemedTextBox minimalGuaranteesTextBox;
		private ThemedTextBox preconditionTextBox;
		private Label triggersLabel;
		private ThemedTextBox successGuaranteesTextBox;
		private ThemedTextBox frequencyOfUseTextBox;
		private Label briefDescriptionLabel;
		private Label successGuaranteesLabel;
		private ThemedTextBox triggersTextBox;
		private Label preconditionLabel;
		private Label postConditionLabel;
		private Label minimalGuaranteesLabel;
		private Label priorityLabel;
		private Label frequencyOfUseLabel;
		private ThemedComboBox levelComboBox;
		private Label primaryActorLabel;
		private ThemedComboBox scopeComboBox;
		private Label scopeLabel;
		private ThemedComboBox priorityComboBox;
		private ThemedComboBox primaryActorComboBox;
		private Label levelLabel;
		private ElleRen.Controls.FormattedTextEditor.FormattedTextEditor briefDescriptionTextBox;
		private ThemedTextBox scopeTextBox;
		private Label stakeholdersLabel;
		private Button addStakeholderButton;
		private MultiValueComboBox stakeholderMultiValueComboBox;
		private ThemedTextBox idTextBox;
		private Label idLabel;

		/// <summary>
		/// Disposes the designer component container when called from Dispose(), then defers to the
		/// base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the child controls and connects every Validated, KeyDown, Click and
		/// SelectedItemsChanged handler above. The "##" texts are what the labels show until
		/// ApplyLocalization runs.
		/// </summary>
		private void InitializeComponent()
		{
			this.sateLabel = new Label();
			this.stateComboBox = new ThemedComboBox();
			this.minimalGuaranteesTextBox = new ThemedTextBox();
			this.preconditionTextBox = new ThemedTextBox();
			this.triggersLabel = new Label();
			this.successGuaranteesTextBox = new ThemedTextBox();
			this.frequencyOfUseTextBox = new ThemedTextBox();
			this.briefDescriptionLabel = new Label();
			this.successGuaranteesLabel = new Label();
			this.triggersTextBox = new ThemedTextBox();
			this.preconditionLabel = new Label();
			this.postConditionLabel = new Label();
			this.minimalGuaranteesLabel = new Label();
			this.priorityLabel = new Label();
			this.frequencyOfUseLabel = new Label();
			this.levelComboBox = new ThemedComboBox();
			this.primaryActorLabel = new Label();
			this.scopeComboBox = new ThemedComboBox();
			this.scopeLabel = new Label();
			this.priorityComboBox = new ThemedComboBox();
			this.primaryActorComboBox = new ThemedComboBox();
			this.levelLabel = new Label();
			this.scopeTextBox = new ThemedTextBox();
			this.stakeholdersLabel = new Label();
			this.addStakeholderButton = new Button();
			this.stakeholderMultiValueComboBox = new MultiValueComboBox();
			this.briefDescriptionTextBox = new ElleRen.Controls.FormattedTextEditor.FormattedTextEditor();
			this.idTextBox = new ThemedTextBox();
			this.idLabel = new Label();
			this.SuspendLayout();
			// 
			// sateLabel
			// 
			this.sateLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.sateLabel.AutoSize = true;
			this.sateLabel.Location = new Point(3, 478);
			this.sateLabel.Name = "sateLabel";
			this.sateLabel.Size = new Size(47, 15);
			this.sateLabel.TabIndex = 27;
			this.sateLabel.Text = "##State";
			// 
			// stateComboBox
			// 
			this.stateComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.stateComboBox.AutoCompleteFromDropDown = false;
			this.stateComboBox.AutoCompleteMode = AutoCompleteMode.None;
			this.stateComboBox.AutoCompleteSource = AutoCompleteSource.None;
			this.stateComboBox.AutoHeight = false;
			this.stateComboBox.BackColor = SystemColors.Window;
			this.stateComboBox.BorderColor = SystemColors.WindowFrame;
			this.stateComboBox.ButtonSize = 20;
			this.stateComboBox.CustomItemDrawing = false;
			this.stateComboBox.DataSource = null;
			this.stateComboBox.DisplayMember = null;
			this.stateComboBox.DropDownHeight = 0;
			this.stateComboBox.DropDownKind = ComboBoxKind.DropDown;
			this.stateComboBox.DropDownWidth = 0;
			this.stateComboBox.ItemCreationFunc = null;
			this.stateComboBox.ItemHeight = null;
			this.stateComboBox.ItemOffset = 3;
			this.stateComboBox.ItemPadding = new Padding(2);
			this.stateComboBox.Localizer = null;
			this.stateComboBox.Location = new Point(130, 475);
			this.stateComboBox.MaxDropDownItems = 10;
			this.stateComboBox.MaxLength = 32767;
			this.stateComboBox.Name = "stateComboBox";
			this.stateComboBox.SelectedIndex = -1;
			this.stateComboBox.SelectedItem = null;
			this.stateComboBox.SelectedListItem = null;
			this.stateComboBox.SelectedValue = null;
			this.stateComboBox.SelectionLength = 0;
			this.stateComboBox.SelectionStart = 0;
			this.stateComboBox.ShowBorder = true;
			this.stateComboBox.Size = new Size(391, 21);
			this.stateComboBox.TabIndex = 28;
			this.stateComboBox.UseDefaultTheme = true;
			this.stateComboBox.UseSystemTheme = true;
			this.stateComboBox.ValueMember = null;
			this.stateComboBox.Validated += new EventHandler(this.StateComboBox_Validated);
			// 
			// minimalGuaranteesTextBox
			// 
			this.minimalGuaranteesTextBox.AcceptsReturn = true;
			this.minimalGuaranteesTextBox.AcceptsTab = false;
			this.minimalGuaranteesTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.minimalGuaranteesTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.minimalGuaranteesTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.minimalGuaranteesTextBox.AutoHeight = false;
			this.minimalGuaranteesTextBox.BackColor = SystemColors.Window;
			this.minimalGuaranteesTextBox.BorderColor = SystemColors.WindowFrame;
			this.minimalGuaranteesTextBox.CharacterCasing = CharacterCasing.Normal;
			this.minimalGuaranteesTextBox.Location = new Point(153, 344);
			this.minimalGuaranteesTextBox.MaxLength = 32767;
			this.minimalGuaranteesTextBox.Modified = false;
			this.minimalGuaranteesTextBox.Multiline = false;
			this.minimalGuaranteesTextBox.Name = "minimalGuaranteesTextBox";
			this.minimalGuaranteesTextBox.PasswordChar = '\0';
			this.minimalGuaranteesTextBox.ReadOnly = false;
			this.minimalGuaranteesTextBox.ScrollBars = ScrollBars.Vertical;
			this.minimalGuaranteesTextBox.SelectedText = "";
			this.minimalGuaranteesTextBox.SelectionLength = 0;
			this.minimalGuaranteesTextBox.SelectionStart = 0;
			this.minimalGuaranteesTextBox.ShowBorder = true;
			this.minimalGuaranteesTextBox.Size = new Size(368, 21);
			this.minimalGuaranteesTextBox.TabIndex = 18;
			this.minimalGuaranteesTextBox.TextAlign = HorizontalAlignment.Left;
			this.minimalGuaranteesTextBox.UseDefaultTheme = true;
			this.minimalGuaranteesTextBox.UseSystemPasswordChar = false;
			this.minimalGuaranteesTextBox.UseSystemTheme = true;
			this.minimalGuaranteesTextBox.WaterMarkText = "";
			this.minimalGuaranteesTextBox.WordWrap = true;
			this.minimalGuaranteesTextBox.Validated += new EventHandler(this.MinimalGuaranteesTextBox_Validated);
			// 
			// preconditionTextBox
			// 
			this.preconditionTextBox.AcceptsReturn = true;
			this.preconditionTextBox.AcceptsTab = false;
			this.preconditionTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.preconditionTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.preconditionTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.preconditionTextBox.AutoHeight = false;
			this.preconditionTextBox.BackColor = SystemColors.Window;
			this.preconditionTextBox.BorderColor = SystemColors.WindowFrame;
			this.preconditionTextBox.CharacterCasing = CharacterCasing.Normal;
			this.preconditionTextBox.Location = new Point(127, 292);
			this.preconditionTextBox.MaxLength = 32767;
			this.preconditionTextBox.Modified = false;
			this.preconditionTextBox.Multiline = false;
			this.preconditionTextBox.Name = "preconditionTextBox";
			this.preconditionTextBox.PasswordChar = '\0';
			this.preconditionTextBox.ReadOnly = false;
			this.preconditionTextBox.ScrollBars = ScrollBars.Vertical;
			this.preconditionTextBox.SelectedText = "";
			this.preconditionTextBox.SelectionLength = 0;
			this.preconditionTextBox.SelectionStart = 0;
			this.preconditionTextBox.ShowBorder = true;
			this.preconditionTextBox.Size = new Size(394, 21);
			this.preconditionTextBox.TabIndex = 15;
			this.preconditionTextBox.TextAlign = HorizontalAlignment.Left;
			this.preconditionTextBox.UseDefaultTheme = true;
			this.preconditionTextBox.UseSystemPasswordChar = false;
			this.preconditionTextBox.UseSystemTheme = true;
			this.preconditionTextBox.WaterMarkText = "";
			this.preconditionTextBox.WordWrap = true;
			this.preconditionTextBox.Validated += new EventHandler(this.PreconditionTextBox_Validated);
			// 
			// triggersLabel
			// 
			this.triggersLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.triggersLabel.AutoSize = true;
			this.triggersLabel.Location = new Point(3, 399);
			this.triggersLabel.Name = "triggersLabel";
			this.triggersLabel.Size = new Size(62, 15);
			this.triggersLabel.TabIndex = 21;
			this.triggersLabel.Text = "##Triggers";
			// 
			// successGuaranteesTextBox
			// 
			this.successGuaranteesTextBox.AcceptsReturn = true;
			this.successGuaranteesTextBox.AcceptsTab = false;
			this.successGuaranteesTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.successGuaranteesTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.successGuaranteesTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.successGuaranteesTextBox.AutoHeight = false;
			this.successGuaranteesTextBox.BackColor = SystemColors.Window;
			this.successGuaranteesTextBox.BorderColor = SystemColors.WindowFrame;
			this.successGuaranteesTextBox.CharacterCasing = CharacterCasing.Normal;
			this.successGuaranteesTextBox.Location = new Point(153, 370);
			this.successGuaranteesTextBox.MaxLength = 32767;
			this.successGuaranteesTextBox.Modified = false;
			this.successGuaranteesTextBox.Multiline = false;
			this.successGuaranteesTextBox.Name = "successGuaranteesTextBox";
			this.successGuaranteesTextBox.PasswordChar = '\0';
			this.successGuaranteesTextBox.ReadOnly = false;
			this.successGuaranteesTextBox.ScrollBars = ScrollBars.Vertical;
			this.successGuaranteesTextBox.SelectedText = "";
			this.successGuaranteesTextBox.SelectionLength = 0;
			this.successGuaranteesTextBox.SelectionStart = 0;
			this.successGuaranteesTextBox.ShowBorder = true;
			this.successGuaranteesTextBox.Size = new Size(368, 21);
			this.successGuaranteesTextBox.TabIndex = 20;
			this.successGuaranteesTextBox.TextAlign = HorizontalAlignment.Left;
			this.successGuaranteesTextBox.UseDefaultTheme = true;
			this.successGuaranteesTextBox.UseSystemPasswordChar = false;
			this.successGuaranteesTextBox.UseSystemTheme = true;
			this.successGuaranteesTextBox.WaterMarkText = "";
			this.successGuaranteesTextBox.WordWrap = true;
			this.successGuaranteesTextBox.Validated += new EventHandler(this.SuccessGuaranteesTextBox_Validated);
			// 
			// frequencyOfUseTextBox
			// 
			this.frequencyOfUseTextBox.AcceptsReturn = true;
			this.frequencyOfUseTextBox.AcceptsTab = false;
			this.frequencyOfUseTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.frequencyOfUseTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.frequencyOfUseTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.frequencyOfUseTextBox.AutoHeight = false;
			this.frequencyOfUseTextBox.BackColor = SystemColors.Window;
			this.frequencyOfUseTextBox.BorderColor = SystemColors.WindowFrame;
			this.frequencyOfUseTextBox.CharacterCasing = CharacterCasing.Normal;
			this.frequencyOfUseTextBox.Location = new Point(130, 422);
			this.frequencyOfUseTextBox.MaxLength = 32767;
			this.frequencyOfUseTextBox.Modified = false;
			this.frequencyOfUseTextBox.Multiline = false;
			this.frequencyOfUseTextBox.Name = "frequencyOfUseTextBox";
			this.frequencyOfUseTextBox.PasswordChar = '\0';
			this.frequencyOfUseTextBox.ReadOnly = false;
			this.frequencyOfUseTextBox.ScrollBars = ScrollBars.Vertical;
			this.frequencyOfUseTextBox.SelectedText = "";
			this.frequencyOfUseTextBox.SelectionLength = 0;
			this.frequencyOfUseTextBox.SelectionStart = 0;
			this.frequencyOfUseTextBox.ShowBorder = true;
			this.frequencyOfUseTextBox.Size = new Size(391, 21);
			this.frequencyOfUseTextBox.TabIndex = 24;
			this.frequencyOfUseTextBox.TextAlign = HorizontalAlignment.Left;
			this.frequencyOfUseTextBox.UseDefaultTheme = true;
			this.frequencyOfUseTextBox.UseSystemPasswordChar = false;
			this.frequencyOfUseTextBox.UseSystemTheme = true;
			this.frequencyOfUseTextBox.WaterMarkText = "";
			this.frequencyOfUseTextBox.WordWrap = true;
			this.frequencyOfUseTextBox.Validated += new EventHandler(this.FrequencyOfUseTextBox_Validated);
			// 
			// briefDescriptionLabel
			// 
			this.briefDescriptionLabel.AutoSize = true;
			this.briefDescriptionLabel.Location = new Point(3, 32);
			this.briefDescriptionLabel.Name = "briefDescriptionLabel";
			this.briefDescriptionLabel.Size = new Size(105, 15);
			this.briefDescriptionLabel.TabIndex = 2;
			this.briefDescriptionLabel.Text = "##BriefDescription";
			// 
			// successGuaranteesLabel
			// 
			this.successGuaranteesLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.successGuaranteesLabel.AutoSize = true;
			this.successGuaranteesLabel.Location = new Point(19, 373);
			this.successGuaranteesLabel.Name = "successGuaranteesLabel";
			this.successGuaranteesLabel.Size = new Size(121, 15);
			this.successGuaranteesLabel.TabIndex = 19;
			this.successGuaranteesLabel.Text = "##SuccessGuarantees";
			// 
			// triggersTextBox
			// 
			this.triggersTextBox.AcceptsReturn = true;
			this.triggersTextBox.AcceptsTab = false;
			this.triggersTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.triggersTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.triggersTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.triggersTextBox.AutoHeight = false;
			this.triggersTextBox.BackColor = SystemColors.Window;
			this.triggersTextBox.BorderColor = SystemColors.WindowFrame;
			this.triggersTextBox.CharacterCasing = CharacterCasing.Normal;
			this.triggersTextBox.Location = new Point(130, 396);
			this.triggersTextBox.MaxLength = 32767;
			this.triggersTextBox.Modified = false;
			this.triggersTextBox.Multiline = false;
			this.triggersTextBox.Name = "triggersTextBox";
			this.triggersTextBox.PasswordChar = '\0';
			this.triggersTextBox.ReadOnly = false;
			this.triggersTextBox.ScrollBars = ScrollBars.Vertical;
			this.triggersTextBox.SelectedText = "";
			this.triggersTextBox.SelectionLength = 0;
			this.triggersTextBox.SelectionStart = 0;
			this.triggersTextBox.ShowBorder = true;
			this.triggersTextBox.Size = new Size(391, 21);
			this.triggersTextBox.TabIndex = 22;
			this.triggersTextBox.TextAlign = HorizontalAlignment.Left;
			this.triggersTextBox.UseDefaultTheme = true;
			this.triggersTextBox.UseSystemPasswordChar = false;
			this.triggersTextBox.UseSystemTheme = true;
			this.triggersTextBox.WaterMarkText = "";
			this.triggersTextBox.WordWrap = true;
			this.triggersTextBox.Validated += new EventHandler(this.TriggersTextBox_Validated);
			// 
			// preconditionLabel
			// 
			this.preconditionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.preconditionLabel.AutoSize = true;
			this.preconditionLabel.Location = new Point(3, 295);
			this.preconditionLabel.Name = "preconditionLabel";
			this.preconditionLabel.Size = new Size(89, 15);
			this.preconditionLabel.TabIndex = 14;
			this.preconditionLabel.Text = "##Precondition";
			// 
			// postConditionLabel
			// 
			this.postConditionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.postConditionLabel.AutoSize = true;
			this.postConditionLabel.Location = new Point(3, 320);
			this.postConditionLabel.Name = "postConditionLabel";
			this.postConditionLabel.Size = new Size(100, 15);
			this.postConditionLabel.TabIndex = 16;
			this.postConditionLabel.Text = "##Postconditions";
			// 
			// minimalGuaranteesLabel
			// 
			this.minimalGuaranteesLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.minimalGuaranteesLabel.AutoSize = true;
			this.minimalGuaranteesLabel.Location = new Point(19, 347);
			this.minimalGuaranteesLabel.Name = "minimalGuaranteesLabel";
			this.minimalGuaranteesLabel.Size = new Size(124, 15);
			this.minimalGuaranteesLabel.TabIndex = 17;
			this.minimalGuaranteesLabel.Text = "##MinimalGuarantees";
			// 
			// priorityLabel
			// 
			this.priorityLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.priorityLabel.AutoSize = true;
			this.priorityLabel.Location = new Point(3, 451);
			this.priorityLabel.Name = "priorityLabel";
			this.priorityLabel.Size = new Size(59, 15);
			this.priorityLabel.TabIndex = 25;
			this.priorityLabel.Text = "##Priority";
			// 
			// frequencyOfUseLabel
			// 
			this.frequencyOfUseLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.frequencyOfUseLabel.AutoSize = true;
			this.frequencyOfUseLabel.Location = new Point(3, 425);
			this.frequencyOfUseLabel.Name = "frequencyOfUseLabel";
			this.frequencyOfUseLabel.Size = new Size(108, 15);
			this.frequencyOfUseLabel.TabIndex = 23;
			this.frequencyOfUseLabel.Text = "##FrequencyOfUse";
			// 
			// levelComboBox
			// 
			this.levelComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.levelComboBox.AutoCompleteFromDropDown = false;
			this.levelComboBox.AutoCompleteMode = AutoCompleteMode.None;
			this.levelComboBox.AutoCompleteSource = AutoCompleteSource.None;
			this.levelComboBox.AutoHeight = false;
			this.levelComboBox.BackColor = SystemColors.Window;
			this.levelComboBox.BorderColor = SystemColors.WindowFrame;
			this.levelComboBox.ButtonSize = 20;
			this.levelComboBox.CustomItemDrawing = false;
			this.levelComboBox.DataSource = null;
			this.levelComboBox.DisplayMember = null;
			this.levelComboBox.DropDownHeight = 0;
			this.levelComboBox.DropDownKind = ComboBoxKind.DropDown;
			this.levelComboBox.DropDownWidth = 0;
			this.levelComboBox.ItemCreationFunc = null;
			this.levelComboBox.ItemHeight = 20;
			this.levelComboBox.ItemOffset = 3;
			this.levelComboBox.ItemPadding = new Padding(2);
			this.levelComboBox.Localizer = null;
			this.levelComboBox.Location = new Point(127, 260);
			this.levelComboBox.MaxDropDownItems = 10;
			this.levelComboBox.MaxLength = 32767;
			this.levelComboBox.Name = "levelComboBox";
			this.levelComboBox.SelectedIndex = -1;
			this.levelComboBox.SelectedItem = null;
			this.levelComboBox.SelectedListItem = null;
			this.levelComboBox.SelectedValue = null;
			this.levelComboBox.SelectionLength = 0;
			this.levelComboBox.SelectionStart = 0;
			this.levelComboBox.ShowBorder = true;
			this.levelComboBox.Size = new Size(394, 26);
			this.levelComboBox.TabIndex = 13;
			this.levelComboBox.UseDefaultTheme = true;
			this.levelComboBox.UseSystemTheme = true;
			this.levelComboBox.ValueMember = null;
			this.levelComboBox.Validated += new EventHandler(this.LevelComboBox_Validated);
			// 
			// primaryActorLabel
			// 
			this.primaryActorLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.primaryActorLabel.AutoSize = true;
			this.primaryActorLabel.Location = new Point(3, 172);
			this.primaryActorLabel.Name = "primaryActorLabel";
			this.primaryActorLabel.Size = new Size(91, 15);
			this.primaryActorLabel.TabIndex = 4;
			this.primaryActorLabel.Text = "##PrimaryActor";
			// 
			// scopeComboBox
			// 
			this.scopeComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.scopeComboBox.AutoCompleteFromDropDown = false;
			this.scopeComboBox.AutoCompleteMode = AutoCompleteMode.None;
			this.scopeComboBox.AutoCompleteSource = AutoCompleteSource.None;
			this.scopeComboBox.AutoHeight = false;
			this.scopeComboBox.BackColor = SystemColors.Window;
			this.scopeComboBox.BorderColor = SystemColors.WindowFrame;
			this.scopeComboBox.ButtonSize = 20;
			this.scopeComboBox.CustomItemDrawing = false;
			this.scopeComboBox.DataSource = null;
			this.scopeComboBox.DisplayMember = null;
			this.scopeComboBox.DropDownHeight = 0;
			this.scopeComboBox.DropDownKind = ComboBoxKind.DropDown;
			this.scopeComboBox.DropDownWidth = 0;
			this.scopeComboBox.ItemCreationFunc = null;
			this.scopeComboBox.ItemHeight = 20;
			this.scopeComboBox.ItemOffset = 3;
			this.scopeComboBox.ItemPadding = new Padding(2);
			this.scopeComboBox.Localizer = null;
			this.scopeComboBox.Location = new Point(127, 228);
			this.scopeComboBox.MaxDropDownItems = 10;
			this.scopeComboBox.MaxLength = 32767;
			this.scopeComboBox.Name = "scopeComboBox";
			this.scopeComboBox.SelectedIndex = -1;
			this.scopeComboBox.SelectedItem = null;
			this.scopeComboBox.SelectedListItem = null;
			this.scopeComboBox.SelectedValue = null;
			this.scopeComboBox.SelectionLength = 0;
			this.scopeComboBox.SelectionStart = 0;
			this.scopeComboBox.ShowBorder = true;
			this.scopeComboBox.Size = new Size(156, 26);
			this.scopeComboBox.TabIndex = 10;
			this.scopeComboBox.UseDefaultTheme = true;
			this.scopeComboBox.UseSystemTheme = true;
			this.scopeComboBox.ValueMember = null;
			this.scopeComboBox.Validated += new EventHandler(this.ScopeComboBox_Validated);
			// 
			// scopeLabel
			// 
			this.scopeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.scopeLabel.AutoSize = true;
			this.scopeLabel.Location = new Point(3, 231);
			this.scopeLabel.Name = "scopeLabel";
			this.scopeLabel.Size = new Size(53, 15);
			this.scopeLabel.TabIndex = 9;
			this.scopeLabel.Text = "##Scope";
			// 
			// priorityComboBox
			// 
			this.priorityComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.priorityComboBox.AutoCompleteFromDropDown = false;
			this.priorityComboBox.AutoCompleteMode = AutoCompleteMode.None;
			this.priorityComboBox.AutoCompleteSource = AutoCompleteSource.None;
			this.priorityComboBox.AutoHeight = false;
			this.priorityComboBox.BackColor = SystemColors.Window;
			this.priorityComboBox.BorderColor = SystemColors.WindowFrame;
			this.priorityComboBox.ButtonSize = 20;
			this.priorityComboBox.CustomItemDrawing = false;
			this.priorityComboBox.DataSource = null;
			this.priorityComboBox.DisplayMember = null;
			this.priorityComboBox.DropDownHeight = 0;
			this.priorityComboBox.DropDownKind = ComboBoxKind.DropDown;
			this.priorityComboBox.DropDownWidth = 0;
			this.priorityComboBox.ItemCreationFunc = null;
			this.priorityComboBox.ItemHeight = null;
			this.priorityComboBox.ItemOffset = 3;
			this.priorityComboBox.ItemPadding = new Padding(2);
			this.priorityComboBox.Localizer = null;
			this.priorityComboBox.Location = new Point(130, 448);
			this.priorityComboBox.MaxDropDownItems = 10;
			this.priorityComboBox.MaxLength = 32767;
			this.priorityComboBox.Name = "priorityComboBox";
			this.priorityComboBox.SelectedIndex = -1;
			this.priorityComboBox.SelectedItem = null;
			this.priorityComboBox.SelectedListItem = null;
			this.priorityComboBox.SelectedValue = null;
			this.priorityComboBox.SelectionLength = 0;
			this.priorityComboBox.SelectionStart = 0;
			this.priorityComboBox.ShowBorder = true;
			this.priorityComboBox.Size = new Size(391, 21);
			this.priorityComboBox.TabIndex = 26;
			this.priorityComboBox.UseDefaultTheme = true;
			this.priorityComboBox.UseSystemTheme = true;
			this.priorityComboBox.ValueMember = null;
			this.priorityComboBox.Validated += new EventHandler(this.PriorityComboBox_Validated);
			// 
			// primaryActorComboBox
			// 
			this.primaryActorComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.primaryActorComboBox.AutoCompleteFromDropDown = false;
			this.primaryActorComboBox.AutoCompleteMode = AutoCompleteMode.None;
			this.primaryActorComboBox.AutoCompleteSource = AutoCompleteSource.None;
			this.primaryActorComboBox.AutoHeight = false;
			this.primaryActorComboBox.BackColor = SystemColors.Window;
			this.primaryActorComboBox.BorderColor = SystemColors.WindowFrame;
			this.primaryActorComboBox.ButtonSize = 20;
			this.primaryActorComboBox.CustomItemDrawing = false;
			this.primaryActorComboBox.DataSource = null;
			this.primaryActorComboBox.DisplayMember = null;
			this.primaryActorComboBox.DropDownHeight = 0;
			this.primaryActorComboBox.DropDownKind = ComboBoxKind.DropDown;
			this.primaryActorComboBox.DropDownWidth = 0;
			this.primaryActorComboBox.ItemCreationFunc = null;
			this.primaryActorComboBox.ItemHeight = null;
			this.primaryActorComboBox.ItemOffset = 3;
			this.primaryActorComboBox.ItemPadding = new Padding(2);
			this.primaryActorComboBox.Localizer = null;
			this.primaryActorComboBox.Location = new Point(127, 169);
			this.primaryActorComboBox.MaxDropDownItems = 10;
			this.primaryActorComboBox.MaxLength = 32767;
			this.primaryActorComboBox.Name = "primaryActorComboBox";
			this.primaryActorComboBox.SelectedIndex = -1;
			this.primaryActorComboBox.SelectedItem = null;
			this.primaryActorComboBox.SelectedListItem = null;
			this.primaryActorComboBox.SelectedValue = null;
			this.primaryActorComboBox.SelectionLength = 0;
			this.primaryActorComboBox.SelectionStart = 0;
			this.primaryActorComboBox.ShowBorder = true;
			this.primaryActorComboBox.Size = new Size(394, 21);
			this.primaryActorComboBox.TabIndex = 5;
			this.primaryActorComboBox.UseDefaultTheme = true;
			this.primaryActorComboBox.UseSystemTheme = true;
			this.primaryActorComboBox.ValueMember = null;
			this.primaryActorComboBox.Validated += new EventHandler(this.PrimaryActorComboBox_Validated);
			// 
			// levelLabel
			// 
			this.levelLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.levelLabel.AutoSize = true;
			this.levelLabel.Location = new Point(3, 263);
			this.levelLabel.Name = "levelLabel";
			this.levelLabel.Size = new Size(48, 15);
			this.levelLabel.TabIndex = 12;
			this.levelLabel.Text = "##Level";
			// 
			// scopeTextBox
			// 
			this.scopeTextBox.AcceptsReturn = false;
			this.scopeTextBox.AcceptsTab = false;
			this.scopeTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.scopeTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.scopeTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.scopeTextBox.AutoHeight = false;
			this.scopeTextBox.BackColor = SystemColors.Window;
			this.scopeTextBox.BorderColor = SystemColors.WindowFrame;
			this.scopeTextBox.CharacterCasing = CharacterCasing.Normal;
			this.scopeTextBox.Location = new Point(289, 228);
			this.scopeTextBox.MaxLength = 32767;
			this.scopeTextBox.Modified = false;
			this.scopeTextBox.Multiline = true;
			this.scopeTextBox.Name = "scopeTextBox";
			this.scopeTextBox.PasswordChar = '\0';
			this.scopeTextBox.ReadOnly = false;
			this.scopeTextBox.ScrollBars = ScrollBars.None;
			this.scopeTextBox.SelectedText = "";
			this.scopeTextBox.SelectionLength = 0;
			this.scopeTextBox.SelectionStart = 0;
			this.scopeTextBox.ShowBorder = true;
			this.scopeTextBox.Size = new Size(232, 26);
			this.scopeTextBox.TabIndex = 11;
			this.scopeTextBox.TextAlign = HorizontalAlignment.Left;
			this.scopeTextBox.UseDefaultTheme = true;
			this.scopeTextBox.UseSystemPasswordChar = false;
			this.scopeTextBox.UseSystemTheme = true;
			this.scopeTextBox.WaterMarkText = "";
			this.scopeTextBox.WordWrap = true;
			this.scopeTextBox.KeyDown += new KeyEventHandler(this.ScopeTextBox_KeyDown);
			this.scopeTextBox.Validated += new EventHandler(this.ScopeTextBox_Validated);
			// 
			// stakeholdersLabel
			// 
			this.stakeholdersLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.stakeholdersLabel.AutoSize = true;
			this.stakeholdersLabel.Location = new Point(3, 199);
			this.stakeholdersLabel.Name = "stakeholdersLabel";
			this.stakeholdersLabel.Size = new Size(88, 15);
			this.stakeholdersLabel.TabIndex = 6;
			this.stakeholdersLabel.Text = "##Stakeholders";
			// 
			// addStakeholderButton
			// 
			this.addStakeholderButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.addStakeholderButton.Location = new Point(446, 195);
			this.addStakeholderButton.Name = "addStakeholderButton";
			this.addStakeholderButton.Size = new Size(75, 27);
			this.addStakeholderButton.TabIndex = 8;
			this.addStakeholderButton.Text = "##AddStakeholder";
			this.addStakeholderButton.UseVisualStyleBackColor = true;
			this.addStakeholderButton.Click += new EventHandler(this.AddStakeholderButton_Click);
			// 
			// stakeholderMultiValueComboBox
			// 
			this.stakeholderMultiValueComboBox.AllowCustomValues = true;
			this.stakeholderMultiValueComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.stakeholderMultiValueComboBox.BackColor = SystemColors.Window;
			this.stakeholderMultiValueComboBox.BorderColor = SystemColors.WindowFrame;
			this.stakeholderMultiValueComboBox.ItemOffset = 3;
			this.stakeholderMultiValueComboBox.ItemPadding = new Padding(2);
			this.stakeholderMultiValueComboBox.Location = new Point(127, 195);
			this.stakeholderMultiValueComboBox.Name = "stakeholderMultiValueComboBox";
			this.stakeholderMultiValueComboBox.ShowBorder = true;
			this.stakeholderMultiValueComboBox.Size = new Size(313, 27);
			this.stakeholderMultiValueComboBox.TabIndex = 7;
			this.stakeholderMultiValueComboBox.UseDefaultTheme = true;
			this.stakeholderMultiValueComboBox.SelectedItemsChanged += new EventHandler(this.MultiValueComboBox1_SelectedItemsChanged);
			// 
			// briefDescriptionTextBox
			// 
			this.briefDescriptionTextBox.ActiveElement = null;
			this.briefDescriptionTextBox.AllowMultiplePages = false;
			this.briefDescriptionTextBox.AllowOpenInWindow = false;
			this.briefDescriptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.briefDescriptionTextBox.AutoCompleteForm = null;
			this.briefDescriptionTextBox.AutoCompleteStartIndex = 0;
			this.briefDescriptionTextBox.AutoSelectFirst = true;
			this.briefDescriptionTextBox.DropDownHeight = 300;
			this.briefDescriptionTextBox.DropDownWidth = 400;
			this.briefDescriptionTextBox.HideToolbarForRibbonGuiStyle = true;
			this.briefDescriptionTextBox.LinkAutoComplete = true;
			this.briefDescriptionTextBox.Location = new Point(127, 30);
			this.briefDescriptionTextBox.Name = "briefDescriptionTextBox";
			this.briefDescriptionTextBox.Project = null;
			this.briefDescriptionTextBox.ReadOnly = false;
			this.briefDescriptionTextBox.SelectionLength = 0;
			this.briefDescriptionTextBox.SelectionStart = 0;
			this.briefDescriptionTextBox.Size = new Size(394, 133);
			this.briefDescriptionTextBox.TabIndex = 3;
			this.briefDescriptionTextBox.TooltipForGlossaryTermsEnabled = true;
			this.briefDescriptionTextBox.Zoom = 1f;
			this.briefDescriptionTextBox.Validated += new EventHandler(this.BriefDescriptionTextBox_Validated);
			// 
			// idTextBox
			// 
			this.idTextBox.AcceptsReturn = true;
			this.idTextBox.AcceptsTab = false;
			this.idTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.idTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.idTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.idTextBox.AutoHeight = false;
			this.idTextBox.BackColor = SystemColors.Window;
			this.idTextBox.BorderColor = SystemColors.WindowFrame;
			this.idTextBox.CharacterCasing = CharacterCasing.Normal;
			this.idTextBox.Location = new Point(127, 3);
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
			this.idTextBox.Size = new Size(394, 21);
			this.idTextBox.TabIndex = 1;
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
			this.idLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.idLabel.AutoSize = true;
			this.idLabel.Location = new Point(3, 6);
			this.idLabel.Name = "idLabel";
			this.idLabel.Size = new Size(32, 15);
			this.idLabel.TabIndex = 0;
			this.idLabel.Text = "##ID";
			// 
			// UseCaseDefinitionFieldsControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.idTextBox);
			this.Controls.Add(this.idLabel);
			this.Controls.Add(this.stakeholderMultiValueComboBox);
			this.Controls.Add(this.addStakeholderButton);
			this.Controls.Add(this.stakeholdersLabel);
			this.Controls.Add(this.scopeTextBox);
			this.Controls.Add(this.sateLabel);
			this.Controls.Add(this.stateComboBox);
			this.Controls.Add(this.minimalGuaranteesTextBox);
			this.Controls.Add(this.preconditionTextBox);
			this.Controls.Add(this.triggersLabel);
			this.Controls.Add(this.successGuaranteesTextBox);
			this.Controls.Add(this.frequencyOfUseTextBox);
			this.Controls.Add(this.briefDescriptionLabel);
			this.Controls.Add(this.successGuaranteesLabel);
			this.Controls.Add(this.triggersTextBox);
			this.Controls.Add(this.preconditionLabel);
			this.Controls.Add(this.postConditionLabel);
			this.Controls.Add(this.minimalGuaranteesLabel);
			this.Controls.Add(this.priorityLabel);
			this.Controls.Add(this.frequencyOfUseLabel);
			this.Controls.Add(this.levelComboBox);
			this.Controls.Add(this.primaryActorLabel);
			this.Controls.Add(this.scopeComboBox);
			this.Controls.Add(this.scopeLabel);
			this.Controls.Add(this.priorityComboBox);
			this.Controls.Add(this.primaryActorComboBox);
			this.Controls.Add(this.levelLabel);
			this.Controls.Add(this.briefDescriptionTextBox);
			this.Name = "UseCaseDefinitionFieldsControl";
			this.Size = new Size(524, 499);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
