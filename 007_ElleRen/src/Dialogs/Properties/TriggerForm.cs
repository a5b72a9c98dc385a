/*
 * Dialog for choosing a UML event, either an existing one from the project or a new signal, call,
 * change, time or any-receive event, and building a trigger around it. The constructor hooks the
 * three reference boxes to the project with type filters and, when the context element's model has
 * operations, offers those for call events. Pressing OK validates the choice, keeps the dialog
 * open on failure, then creates the event if needed and replaces the trigger. Callers read Trigger
 * and NewEvent after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.Fields;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Controls.ReferencePicker;
using GarreTix.Localization;


namespace ElleRen.Dialogs.Properties
{
	public class TriggerForm : DialogForm
	{
		private Project project;
		private ModelElementBase contextElement;
		private UmlTrigger trigger;
		/// <summary>
		/// Set by SaveData; null whenever the existing-event option was chosen, because CreateEvent
		/// then returns nothing.
		/// </summary>
		private UmlEvent newEvent;

		private Button cancelButton;
		private Button okButton;
		private ThemedTextBox nameTextBox;
		private RadioButton signalEventRadioButton;
		private RadioButton callEventRadioButton;
		private Label changeExpressionLabel;
		private ThemedTextBox changeExpressionTextBox;
		private CheckBox isRelativeCheckBox;
		private RadioButton timeEventRadioButton;
		private RadioButton changeEventRadioButton;
		private ElementReferenceBox signalReferenceBox;
		private Label whenLabel;
		private ThemedTextBox whenTextBox;
		private ElementReferenceBox operationElementReferenceBox;
		private GroupBox eventDefinitionGroupBox;
		private RadioButton newEventRadioButton;
		private ElementReferenceBox eventReferenceBox;
		private RadioButton existingEventRadioButton;
		private RadioButton anyReceiveEventRadioButton;

		private IContainer components = null;

		public UmlTrigger Trigger
		{
			get { return trigger; }
		}

		public UmlEvent NewEvent
		{
			get { return newEvent; }
		}

		public TriggerForm(Project project, UmlTrigger trigger, ModelElementBase contextElement)
		{
			InitializeComponent();

			InitializeScalingAndTheme();

			// Equal minimum and maximum heights of 445 let the dialog be resized only
			// horizontally; this runs after InitializeComponent, so it overrides the designer's
			// minimum height of 178.
			SetMinimumSize(300, 445);
			SetMaximumSize(3000, 445);

			this.project = project;
			this.trigger = trigger;
			this.contextElement = contextElement;

			BindData(trigger);

			eventReferenceBox.Project = project;
			// GetSelectedEvent casts to the class UmlEvent, so only a selection of that class
			// counts as chosen during validation.
			eventReferenceBox.Filter = new Func<IIdentifiableProjectItem, bool>((x) => x is IUmlEvent);
			eventReferenceBox.ViewMode = ProjectTreeCreation.ProjectTreeViewType.HierarchicalModel;

			signalReferenceBox.Project = project;
			signalReferenceBox.Filter = new Func<IIdentifiableProjectItem, bool>((x) => x is UmlSignal);
			signalReferenceBox.ViewMode = ProjectTreeCreation.ProjectTreeViewType.HierarchicalModel;
			signalReferenceBox.NewElementType = typeof(UmlSignal);
			signalReferenceBox.UnknownElementBehavior = UnknownElementBehavior.CreateNewElement;

			operationElementReferenceBox.Project = project;
			operationElementReferenceBox.Filter = new Func<IIdentifiableProjectItem, bool>((x) => x is OperationField);
			operationElementReferenceBox.ViewMode = ProjectTreeCreation.ProjectTreeViewType.HierarchicalModel;
			operationElementReferenceBox.ElementType = ReferencedElementType.Field;

			// A null context element or a model without operations leaves the operation box with
			// its designer-loaded list.
			IElementWithOperations elementWithOperations = contextElement?.Model as IElementWithOperations;

			if (elementWithOperations != null)
			{
				operationElementReferenceBox.References = elementWithOperations.Operations.OfType<IIdentifiableProjectItem>().ToList();
			}
		}

		private void BindData(UmlTrigger trigger)
		{
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			if (!AreFieldsValid())
			{
				// okButton carries DialogResult.OK, so resetting it to None stops the form from
				// closing and lets the user correct the input.
				DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}

			SaveData();
		}

		private bool AreFieldsValid()
		{
			// Only a new signal event without a signal and an existing-event choice without a
			// selection are rejected; call, change, time and any-receive events pass unchecked.
			// Confirm runs before SelectedReference is read, so each check sees the state after
			// confirmation.
			if (newEventRadioButton.Checked)
			{
				signalReferenceBox.Confirm();

				if (signalEventRadioButton.Checked && signalReferenceBox.SelectedReference == null)
				{
					Localizer.Instance.ShowLocalizedMessageBox("TriggerSignalUndefined", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
			}
			else if (existingEventRadioButton.Checked)
			{
				eventReferenceBox.Confirm();

				if (GetSelectedEvent() == null)
				{
					Localizer.Instance.ShowLocalizedMessageBox("TriggerEventUndefined", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
			}

			return true;
		}

		private void SaveData()
		{
			newEvent = CreateEvent();

			// A newly built event takes precedence; if both are null, the trigger passed to the
			// constructor is kept.
			UmlEvent currentEvent = newEvent ?? GetSelectedEvent();

			if (currentEvent != null)
			{
				// A fresh trigger named after the event replaces the field instead of editing the
				// original object, so callers must read Trigger rather than keep their own
				// reference.
				trigger = new UmlTrigger(project, currentEvent.Name);
				trigger.Event = currentEvent;
			}
		}

		private UmlEvent GetSelectedEvent()
		{
			return eventReferenceBox.SelectedReference as UmlEvent;
		}

		private UmlEvent CreateEvent()
		{
			// The type radio buttons share one group box, so at most one branch matches; with none
			// checked the method falls through to null.
			if (newEventRadioButton.Checked)
			{
				if (callEventRadioButton.Checked)
				{
					UmlCallEvent umlCallEvent = new UmlCallEvent(project, nameTextBox.Text);
					umlCallEvent.Operation = operationElementReferenceBox.SelectedReference as OperationField;
					return umlCallEvent;
				}

				if (changeEventRadioButton.Checked)
				{
					UmlChangeEvent umlChangeEvent = new UmlChangeEvent(project, nameTextBox.Text);
					umlChangeEvent.ChangeExpression = changeExpressionTextBox.Text;
					return umlChangeEvent;
				}

				if (signalEventRadioButton.Checked)
				{
					signalReferenceBox.Confirm();

					UmlSignalEvent umlSignalEvent = new UmlSignalEvent(project, nameTextBox.Text);
					umlSignalEvent.Signal = signalReferenceBox.SelectedReference as UmlSignal;
					return umlSignalEvent;
				}

				if (timeEventRadioButton.Checked)
				{
					UmlTimeEvent umlTimeEvent = new UmlTimeEvent(project, nameTextBox.Text);
					// Only the time expression is trimmed, so "  5s " becomes "5s" while names and
					// change expressions keep their spaces.
					umlTimeEvent.When = whenTextBox.Text.Trim();
					umlTimeEvent.IsRelative = isRelativeCheckBox.Checked;
					return umlTimeEvent;
				}

				if (anyReceiveEventRadioButton.Checked)
				{
					UmlAnyReceiveEvent umlAnyReceiveEvent = new UmlAnyReceiveEvent(project, nameTextBox.Text);
					return umlAnyReceiveEvent;
				}
			}

			return null;
		}

		public override SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer specializedLocalizer = base.ApplyLocalization();

			return specializedLocalizer;
		}

		public override string LocalizedFormName
		{
			get
			{
				return "TriggerForm";
			}
		}

		private void NewEventRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// The two top radio buttons are siblings, so checking the existing-event option
			// unchecks this one and disables the whole definition group.
			eventDefinitionGroupBox.Enabled = newEventRadioButton.Checked;
		}

		private void SignalReferenceBox_ReferenceSelected(object sender, EventArgs e)
		{
			// The focus check limits this to selections made while the user is in the box, so
			// selections made from code leave the event type alone.
			if (signalReferenceBox.ContainsFocus)
				signalEventRadioButton.Checked = true;
		}

		private void OperationElementReferenceBox_ReferenceSelected(object sender, EventArgs e)
		{
			if (operationElementReferenceBox.ContainsFocus)
				callEventRadioButton.Checked = true;
		}

		private void IsRelativeCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (isRelativeCheckBox.ContainsFocus)
				timeEventRadioButton.Checked = true;
		}

		private void WhenTextBox_TextChanged(object sender, EventArgs e)
		{
			if (whenTextBox.IsFocused)
				timeEventRadioButton.Checked = true;
		}

		private void ChangeExpressionTextBox_TextChanged(object sender, EventArgs e)
		{
			if (changeExpressionTextBox.IsFocused)
				changeEventRadioButton.Checked = true;
		}

		private void ExistingEventRadioButton_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Unlike the handlers above there is no focus check, so any selection in this box switches
		/// to the existing-event option.
		/// </summary>
		private void EventReferenceBox_ReferenceSelected(object sender, EventArgs e)
		{
			existingEventRadioButton.Checked = true;
		}

		private void NameTextBox_TextChanged(object sender, EventArgs e)
		{
			newEventRadioButton.Checked = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Signal and new-event start checked, so an untouched dialog builds a new signal event;
		/// the constructor later replaces the view mode and filters set here for the reference
		/// boxes.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TriggerForm));
			this.cancelButton = new Button();
			this.okButton = new Button();
			this.nameTextBox = new ThemedTextBox();
			this.signalEventRadioButton = new RadioButton();
			this.callEventRadioButton = new RadioButton();
			this.changeExpressionLabel = new Label();
			this.changeExpressionTextBox = new ThemedTextBox();
			this.isRelativeCheckBox = new CheckBox();
			this.timeEventRadioButton = new RadioButton();
			this.changeEventRadioButton = new RadioButton();
			this.signalReferenceBox = new ElementReferenceBox();
			this.whenLabel = new Label();
			this.whenTextBox = new ThemedTextBox();
			this.operationElementReferenceBox = new ElementReferenceBox();
			this.eventDefinitionGroupBox = new GroupBox();
			this.anyReceiveEventRadioButton = new RadioButton();
			this.newEventRadioButton = new RadioButton();
			this.eventReferenceBox = new ElementReferenceBox();
			this.existingEventRadioButton = new RadioButton();
			this.eventDefinitionGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new Point(428, 373);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new Point(347, 373);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.TabIndex = 5;
			this.okButton.Text = "%%Buttons.OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this.OkButton_Click);
			// 
			// nameTextBox
			// 
			this.nameTextBox.AcceptsReturn = false;
			this.nameTextBox.AcceptsTab = false;
			this.nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.nameTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.nameTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.nameTextBox.AutoHeight = true;
			this.nameTextBox.BackColor = SystemColors.Window;
			this.nameTextBox.BorderColor = SystemColors.WindowFrame;
			this.nameTextBox.CharacterCasing = CharacterCasing.Normal;
			this.nameTextBox.Location = new Point(134, 12);
			this.nameTextBox.MaxLength = 32767;
			this.nameTextBox.Modified = false;
			this.nameTextBox.Multiline = false;
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.PasswordChar = '\0';
			this.nameTextBox.ReadOnly = false;
			this.nameTextBox.ScrollBars = ScrollBars.None;
			this.nameTextBox.SelectedText = "";
			this.nameTextBox.SelectionLength = 0;
			this.nameTextBox.SelectionStart = 0;
			this.nameTextBox.ShowBorder = true;
			this.nameTextBox.Size = new Size(372, 22);
			this.nameTextBox.TabIndex = 1;
			this.nameTextBox.TextAlign = HorizontalAlignment.Left;
			this.nameTextBox.UseDefaultTheme = true;
			this.nameTextBox.UseSystemPasswordChar = false;
			this.nameTextBox.UseSystemTheme = true;
			this.nameTextBox.WaterMarkText = "";
			this.nameTextBox.WordWrap = true;
			this.nameTextBox.TextChanged += new EventHandler(this.NameTextBox_TextChanged);
			// 
			// signalEventRadioButton
			// 
			this.signalEventRadioButton.AutoSize = true;
			this.signalEventRadioButton.Checked = true;
			this.signalEventRadioButton.Location = new Point(6, 22);
			this.signalEventRadioButton.Name = "signalEventRadioButton";
			this.signalEventRadioButton.Size = new Size(71, 19);
			this.signalEventRadioButton.TabIndex = 0;
			this.signalEventRadioButton.TabStop = true;
			this.signalEventRadioButton.Text = "##Signal";
			this.signalEventRadioButton.UseVisualStyleBackColor = true;
			// 
			// callEventRadioButton
			// 
			this.callEventRadioButton.AutoSize = true;
			this.callEventRadioButton.Location = new Point(6, 78);
			this.callEventRadioButton.Name = "callEventRadioButton";
			this.callEventRadioButton.Size = new Size(59, 19);
			this.callEventRadioButton.TabIndex = 2;
			this.callEventRadioButton.Text = "##Call";
			this.callEventRadioButton.UseVisualStyleBackColor = true;
			// 
			// changeExpressionLabel
			// 
			this.changeExpressionLabel.AutoSize = true;
			this.changeExpressionLabel.Location = new Point(31, 228);
			this.changeExpressionLabel.Name = "changeExpressionLabel";
			this.changeExpressionLabel.Size = new Size(118, 15);
			this.changeExpressionLabel.TabIndex = 9;
			this.changeExpressionLabel.Text = "##ChangeExpression";
			// 
			// changeExpressionTextBox
			// 
			this.changeExpressionTextBox.AcceptsReturn = false;
			this.changeExpressionTextBox.AcceptsTab = false;
			this.changeExpressionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.changeExpressionTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.changeExpressionTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.changeExpressionTextBox.AutoHeight = true;
			this.changeExpressionTextBox.BackColor = SystemColors.Window;
			this.changeExpressionTextBox.BorderColor = SystemColors.WindowFrame;
			this.changeExpressionTextBox.CharacterCasing = CharacterCasing.Normal;
			this.changeExpressionTextBox.Location = new Point(154, 225);
			this.changeExpressionTextBox.MaxLength = 32767;
			this.changeExpressionTextBox.Modified = false;
			this.changeExpressionTextBox.Multiline = false;
			this.changeExpressionTextBox.Name = "changeExpressionTextBox";
			this.changeExpressionTextBox.PasswordChar = '\0';
			this.changeExpressionTextBox.ReadOnly = false;
			this.changeExpressionTextBox.ScrollBars = ScrollBars.None;
			this.changeExpressionTextBox.SelectedText = "";
			this.changeExpressionTextBox.SelectionLength = 0;
			this.changeExpressionTextBox.SelectionStart = 0;
			this.changeExpressionTextBox.ShowBorder = true;
			this.changeExpressionTextBox.Size = new Size(331, 22);
			this.changeExpressionTextBox.TabIndex = 10;
			this.changeExpressionTextBox.TextAlign = HorizontalAlignment.Left;
			this.changeExpressionTextBox.UseDefaultTheme = true;
			this.changeExpressionTextBox.UseSystemPasswordChar = false;
			this.changeExpressionTextBox.UseSystemTheme = true;
			this.changeExpressionTextBox.WaterMarkText = "";
			this.changeExpressionTextBox.WordWrap = true;
			this.changeExpressionTextBox.TextChanged += new EventHandler(this.ChangeExpressionTextBox_TextChanged);
			// 
			// isRelativeCheckBox
			// 
			this.isRelativeCheckBox.AutoSize = true;
			this.isRelativeCheckBox.Location = new Point(31, 181);
			this.isRelativeCheckBox.Name = "isRelativeCheckBox";
			this.isRelativeCheckBox.Size = new Size(89, 19);
			this.isRelativeCheckBox.TabIndex = 7;
			this.isRelativeCheckBox.Text = "##IsRelative";
			this.isRelativeCheckBox.UseVisualStyleBackColor = true;
			this.isRelativeCheckBox.CheckedChanged += new EventHandler(this.IsRelativeCheckBox_CheckedChanged);
			// 
			// timeEventRadioButton
			// 
			this.timeEventRadioButton.AutoSize = true;
			this.timeEventRadioButton.Location = new Point(6, 137);
			this.timeEventRadioButton.Name = "timeEventRadioButton";
			this.timeEventRadioButton.Size = new Size(65, 19);
			this.timeEventRadioButton.TabIndex = 4;
			this.timeEventRadioButton.Text = "##Time";
			this.timeEventRadioButton.UseVisualStyleBackColor = true;
			// 
			// changeEventRadioButton
			// 
			this.changeEventRadioButton.AutoSize = true;
			this.changeEventRadioButton.Location = new Point(6, 206);
			this.changeEventRadioButton.Name = "changeEventRadioButton";
			this.changeEventRadioButton.Size = new Size(80, 19);
			this.changeEventRadioButton.TabIndex = 8;
			this.changeEventRadioButton.Text = "##Change";
			this.changeEventRadioButton.UseVisualStyleBackColor = true;
			// 
			// signalReferenceBox
			// 
			this.signalReferenceBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.signalReferenceBox.ElementType = ReferencedElementType.Any;
			this.signalReferenceBox.Label = "##SignalReference";
			this.signalReferenceBox.Location = new Point(31, 49);
			this.signalReferenceBox.Name = "signalReferenceBox";
			this.signalReferenceBox.ReferenceBoxOffset = 122;
			this.signalReferenceBox.ReferenceName = "";
			this.signalReferenceBox.References = (List<IIdentifiableProjectItem>)resources.GetObject("signalReferenceBox.References");
			this.signalReferenceBox.SelectedReference = null;
			this.signalReferenceBox.Size = new Size(454, 23);
			this.signalReferenceBox.TabIndex = 1;
			this.signalReferenceBox.TypeFilter = null;
			this.signalReferenceBox.UnknownElementBehavior = UnknownElementBehavior.CreateNewElement;
			this.signalReferenceBox.ViewMode = ProjectTreeCreation.ProjectTreeViewType.Hierarchical;
			this.signalReferenceBox.ReferenceSelected += new ElementReferenceBox.ReferenceSelectedHandler(this.SignalReferenceBox_ReferenceSelected);
			// 
			// whenLabel
			// 
			this.whenLabel.AutoSize = true;
			this.whenLabel.Location = new Point(31, 163);
			this.whenLabel.Name = "whenLabel";
			this.whenLabel.Size = new Size(52, 15);
			this.whenLabel.TabIndex = 5;
			this.whenLabel.Text = "##When";
			// 
			// whenTextBox
			// 
			this.whenTextBox.AcceptsReturn = false;
			this.whenTextBox.AcceptsTab = false;
			this.whenTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.whenTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.whenTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.whenTextBox.AutoHeight = true;
			this.whenTextBox.BackColor = SystemColors.Window;
			this.whenTextBox.BorderColor = SystemColors.WindowFrame;
			this.whenTextBox.CharacterCasing = CharacterCasing.Normal;
			this.whenTextBox.Location = new Point(154, 159);
			this.whenTextBox.MaxLength = 32767;
			this.whenTextBox.Modified = false;
			this.whenTextBox.Multiline = false;
			this.whenTextBox.Name = "whenTextBox";
			this.whenTextBox.PasswordChar = '\0';
			this.whenTextBox.ReadOnly = false;
			this.whenTextBox.ScrollBars = ScrollBars.None;
			this.whenTextBox.SelectedText = "";
			this.whenTextBox.SelectionLength = 0;
			this.whenTextBox.SelectionStart = 0;
			this.whenTextBox.ShowBorder = true;
			this.whenTextBox.Size = new Size(331, 22);
			this.whenTextBox.TabIndex = 6;
			this.whenTextBox.TextAlign = HorizontalAlignment.Left;
			this.whenTextBox.UseDefaultTheme = true;
			this.whenTextBox.UseSystemPasswordChar = false;
			this.whenTextBox.UseSystemTheme = true;
			this.whenTextBox.WaterMarkText = "";
			this.whenTextBox.WordWrap = true;
			this.whenTextBox.TextChanged += new EventHandler(this.WhenTextBox_TextChanged);
			// 
			// operationElementReferenceBox
			// 
			this.operationElementReferenceBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.operationElementReferenceBox.ElementType = ReferencedElementType.Any;
			this.operationElementReferenceBox.Label = "##Operation";
			this.operationElementReferenceBox.Location = new Point(31, 103);
			this.operationElementReferenceBox.Name = "operationElementReferenceBox";
			this.operationElementReferenceBox.ReferenceBoxOffset = 122;
			this.operationElementReferenceBox.ReferenceName = "";
			this.operationElementReferenceBox.References = (List<IIdentifiableProjectItem>)resources.GetObject("operationElementReferenceBox.References");
			this.operationElementReferenceBox.SelectedReference = null;
			this.operationElementReferenceBox.Size = new Size(454, 23);
			this.operationElementReferenceBox.TabIndex = 3;
			this.operationElementReferenceBox.TypeFilter = null;
			this.operationElementReferenceBox.UnknownElementBehavior = UnknownElementBehavior.CreateNewElement;
			this.operationElementReferenceBox.ViewMode = ProjectTreeCreation.ProjectTreeViewType.Hierarchical;
			this.operationElementReferenceBox.ReferenceSelected += new ElementReferenceBox.ReferenceSelectedHandler(this.OperationElementReferenceBox_ReferenceSelected);
			// 
			// eventDefinitionGroupBox
			// 
			this.eventDefinitionGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.eventDefinitionGroupBox.Controls.Add(this.anyReceiveEventRadioButton);
			this.eventDefinitionGroupBox.Controls.Add(this.signalEventRadioButton);
			this.eventDefinitionGroupBox.Controls.Add(this.operationElementReferenceBox);
			this.eventDefinitionGroupBox.Controls.Add(this.callEventRadioButton);
			this.eventDefinitionGroupBox.Controls.Add(this.whenLabel);
			this.eventDefinitionGroupBox.Controls.Add(this.changeExpressionTextBox);
			this.eventDefinitionGroupBox.Controls.Add(this.whenTextBox);
			this.eventDefinitionGroupBox.Controls.Add(this.changeExpressionLabel);
			this.eventDefinitionGroupBox.Controls.Add(this.signalReferenceBox);
			this.eventDefinitionGroupBox.Controls.Add(this.isRelativeCheckBox);
			this.eventDefinitionGroupBox.Controls.Add(this.changeEventRadioButton);
			this.eventDefinitionGroupBox.Controls.Add(this.timeEventRadioButton);
			this.eventDefinitionGroupBox.Location = new Point(12, 69);
			this.eventDefinitionGroupBox.Name = "eventDefinitionGroupBox";
			this.eventDefinitionGroupBox.Size = new Size(491, 286);
			this.eventDefinitionGroupBox.TabIndex = 4;
			this.eventDefinitionGroupBox.TabStop = false;
			this.eventDefinitionGroupBox.Text = "##EventDefinition";
			// 
			// anyReceiveEventRadioButton
			// 
			this.anyReceiveEventRadioButton.AutoSize = true;
			this.anyReceiveEventRadioButton.Location = new Point(6, 253);
			this.anyReceiveEventRadioButton.Name = "anyReceiveEventRadioButton";
			this.anyReceiveEventRadioButton.Size = new Size(129, 19);
			this.anyReceiveEventRadioButton.TabIndex = 12;
			this.anyReceiveEventRadioButton.Text = "##AnyReceiveEvent";
			this.anyReceiveEventRadioButton.UseVisualStyleBackColor = true;
			// 
			// newEventRadioButton
			// 
			this.newEventRadioButton.AutoSize = true;
			this.newEventRadioButton.Checked = true;
			this.newEventRadioButton.Location = new Point(12, 13);
			this.newEventRadioButton.Name = "newEventRadioButton";
			this.newEventRadioButton.Size = new Size(92, 19);
			this.newEventRadioButton.TabIndex = 0;
			this.newEventRadioButton.TabStop = true;
			this.newEventRadioButton.Text = "##NewEvent";
			this.newEventRadioButton.UseVisualStyleBackColor = true;
			this.newEventRadioButton.CheckedChanged += new EventHandler(this.NewEventRadioButton_CheckedChanged);
			// 
			// eventReferenceBox
			// 
			this.eventReferenceBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.eventReferenceBox.ElementType = ReferencedElementType.Any;
			this.eventReferenceBox.Label = "";
			this.eventReferenceBox.Location = new Point(134, 40);
			this.eventReferenceBox.Name = "eventReferenceBox";
			this.eventReferenceBox.ReferenceBoxOffset = 0;
			this.eventReferenceBox.ReferenceName = "";
			this.eventReferenceBox.References = (List<IIdentifiableProjectItem>)resources.GetObject("eventReferenceBox.References");
			this.eventReferenceBox.SelectedReference = null;
			this.eventReferenceBox.Size = new Size(372, 23);
			this.eventReferenceBox.TabIndex = 3;
			this.eventReferenceBox.TypeFilter = null;
			this.eventReferenceBox.UnknownElementBehavior = UnknownElementBehavior.CreateNewElement;
			this.eventReferenceBox.ViewMode = ProjectTreeCreation.ProjectTreeViewType.Hierarchical;
			this.eventReferenceBox.ReferenceSelected += new ElementReferenceBox.ReferenceSelectedHandler(this.EventReferenceBox_ReferenceSelected);
			// 
			// existingEventRadioButton
			// 
			this.existingEventRadioButton.AutoSize = true;
			this.existingEventRadioButton.Location = new Point(12, 42);
			this.existingEventRadioButton.Name = "existingEventRadioButton";
			this.existingEventRadioButton.Size = new Size(109, 19);
			this.existingEventRadioButton.TabIndex = 2;
			this.existingEventRadioButton.Text = "##ExistingEvent";
			this.existingEventRadioButton.UseVisualStyleBackColor = true;
			this.existingEventRadioButton.CheckedChanged += new EventHandler(this.ExistingEventRadioButton_CheckedChanged);
			// 
			// TriggerForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(515, 406);
			this.Controls.Add(this.existingEventRadioButton);
			this.Controls.Add(this.eventReferenceBox);
			this.Controls.Add(this.newEventRadioButton);
			this.Controls.Add(this.eventDefinitionGroupBox);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(300, 178);
			this.Name = "TriggerForm";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Trigger";
			this.eventDefinitionGroupBox.ResumeLayout(false);
			this.eventDefinitionGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
