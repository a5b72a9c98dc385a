/*
 * Edits one reception field in a tabbed properties dialog, with General, Documentation and
 * Associated Diagrams tabs. The constructor builds the controls, adds the associated-diagrams
 * editor and the visibility choices, then calls BindData. BindData copies the field's signal, ID,
 * link, stereotypes, visibility and documentation into the controls and resets change tracking.
 * GetSaveCommand reads the controls back into one combined command. GetState stores that command
 * with the control values, and SetState rebinds from the model before restoring them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.Commands.PropertiesCommands.Uml.Class;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using ElleRen.Dialogs.Properties.ModelPart;
using ElleRen.Core;
using ElleRen.ProjectTreeCreation;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using GarreTix.Common.Commands;
using ElleRen.Types;
using ElleRen.Controls.Documentation;

namespace ElleRen.Dialogs.Properties.Fields
{
	using Properties = ElleRen.Properties;

	/// <summary>
	/// Summary description for ReceptionEditorForm.
	/// </summary>
	public class ReceptionEditorForm : DialogForm, IPropertiesDialog, IRestorableDialog
	{
		/// <summary>
		/// Set on the first paint of the signal box, so focus is moved there only once per form
		/// instance.
		/// </summary>
		bool firstControlFocusSet;

		private AssociatedDiagramsControl associatedDiagramsControl;
		private Project project;
		private ReceptionField reception;
		private System.Windows.Forms.TabControl mainTabControl;
		private System.Windows.Forms.TabPage generalTabPage;
		private System.Windows.Forms.Button chooseStereotypesButton;
		private StereotypeComboBox stereotypeComboBox;
		private System.Windows.Forms.Label stereotypesLabel;
		private ThemedTextBox hyperLinkTextBox;
		private System.Windows.Forms.Label hyperlinkUrlLabel;
		private System.Windows.Forms.Button browseButton;
		private ThemedTextBox customIDTextBox;
		private System.Windows.Forms.Label customIDLabel;
		private ThemedComboBox signalComboBox;
		private System.Windows.Forms.Label signalLabel;
		private System.Windows.Forms.TabPage documentationTabPage;
		private MultiDocumentationControl multiDocumentationControl;
		private System.Windows.Forms.TabPage associatedDiagramsTabPage;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button chooseSignalButton;
		private System.Windows.Forms.Label visibilityLabel;
		private ThemedComboBox visibilityComboBox;
		private System.Windows.Forms.Panel panel;
		public override string CloseConfirmationDialogLocalizationKey { get { return "CloseItemPropertiesDialog"; } }
		public override bool AskOnCloseIfChanged { get { return true; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Project Project
		{
			get { return project; }
			set { project = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ReceptionField Reception
		{
			get { return reception; }
			set { reception = value; }
		}

		object IPropertiesDialog.EditedItem
		{
			get { return reception; }
			set { reception = value as ReceptionField; }
		}

		private System.ComponentModel.IContainer components = null;

		#region Constructors and Initialization
		public ReceptionEditorForm(Project project, ReceptionField item)
		{
			InitializeComponent();

			SetMinimumSize(450, 260);

			//set the positioning of the tabs
			if (Properties.Settings.Default.PropertiesTabsPosition == GarreTix.Controls.CustomTabControl.TabsPosition.Top)
				mainTabControl.Alignment = TabAlignment.Top;
			else
				mainTabControl.Alignment = TabAlignment.Left;

			this.project = project;
			reception = item;

			//add in the associated diagram editor
			associatedDiagramsControl = new AssociatedDiagramsControl(this, project);
			associatedDiagramsTabPage.Controls.Add(associatedDiagramsControl);
			associatedDiagramsControl.Dock = DockStyle.Fill;

			// Filled before BindData, which puts the field's visibility name into this box's text.
			visibilityComboBox.SetItems(VisibilityType.GetVisibilityTypes(true));

			//apply language and theme changes
			InitializeScalingAndTheme();

			//bind the data
			BindData();
		}

		/// <summary>
		/// Called by the constructor and by SetState; reads both the field itself and its wrapped
		/// Reception element.
		/// </summary>
		void BindData()
		{
			// The signal list must be loaded before the current signal is assigned as the selected
			// item below.
			BindSignals();

			signalComboBox.SelectedItem = reception.Reception.Signal;
			customIDTextBox.Text = reception.CustomID;
			hyperLinkTextBox.Text = reception.HyperLink;
			stereotypeComboBox.EditedItem = reception.Reception;

			//visibility
			visibilityComboBox.Text = reception.Visibility?.Name;

			//documentation
			multiDocumentationControl.SetDocumentationsFrom(reception, null);

			//associated diagrams
			associatedDiagramsControl.SetAssociatedDiagrams(reception.AssociatedDiagrams);

			BindTaggedValues();

			// Runs last so the values just loaded become the unchanged baseline that the
			// close-confirmation check compares against.
			ResetChangeChecking();
		}

		void BindSignals()
		{
			// At most 1000 signals are listed; others can still be reached through the picker
			// button.
			var values = project.FindModelElements(x => x is UmlSignal).Take(1000);
			signalComboBox.SetItems(values);
		}

		void BindTaggedValues()
		{
		}

		public override GarreTix.Localization.SpecializedLocalizer ApplyLocalization()
		{
			GarreTix.Localization.SpecializedLocalizer result = base.ApplyLocalization();

			return result;
		}

		public override string LocalizedFormName
		{
			get { return "ReceptionEditorForm"; }
		}

		/// <summary>
		/// Always returns an empty dictionary, so GetEditorValue returns null for every key.
		/// </summary>
		public Dictionary<string, object> GetEditorValues()
		{
			return new Dictionary<string, object>();
		}

		public object GetEditorValue(string key)
		{
			var values = GetEditorValues();
			if (values.ContainsKey(key))
				return values[key];
			else
				return null;
		}

		public void NotifyChange(PropertiesEditorPage page)
		{
			NotifyChange();
		}
		#endregion

		private void ReceptionEditorForm_Load(object sender, System.EventArgs e)
		{
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
		}
		#region IPropertiesDialog Members

		/// <summary>
		/// Custom ID, hyperlink, visibility, documentation, stereotype and diagram commands are
		/// always added, even when their values did not change.
		/// </summary>
		public GarreTix.Common.Commands.Command GetSaveCommand()
		{
			var commands = new List<Command>();

			commands.Add(new SetCustomIDCommand(reception.Reception, customIDTextBox.Text));
			commands.Add(new SetHyperLinkCommand(reception.Reception, hyperLinkTextBox.Text));

			// A selected list item is used directly. If nothing is selected but text was typed,
			// for example "Timeout", a new signal with that name is created. Its add command comes
			// before the set command, so the signal exists when it is assigned. If there is no
			// selection and no text, no signal command is added and the current signal stays.
			var selectedSignal = signalComboBox.SelectedItem as UmlSignal;
			if (selectedSignal != null)
			{
				commands.Add(new SetSignalCommand(reception.Reception, selectedSignal));
			}
			else if (!string.IsNullOrEmpty(signalComboBox.Text))
			{
				string signalName = signalComboBox.Text;
				UmlSignal signal = new UmlSignal(Project, signalName);
				commands.Add(new AddModelElementsCommand(project, new List<IModelElement> { signal }));
				commands.Add(new SetSignalCommand(reception.Reception, signal));

				// Selecting the new signal means a later call, such as the one inside GetState,
				// finds it as SelectedItem and does not create a second signal with the same name.
				signalComboBox.AddItem(signal);
				signalComboBox.SelectedItem = signal;
			}

			commands.Add(new SetVisibilityCommand(reception, visibilityComboBox.SelectedItem as VisibilityType));

			commands.Add(multiDocumentationControl.GetCombinedChangeCommand(reception.Reception));

			commands.Add(stereotypeComboBox.GetChangeCommand());
			commands.Add(associatedDiagramsControl.GetSaveCommand(reception));

			return new CombinedCommand("SetReception", commands);
		}

		public DialogState GetState()
		{
			// The save command is built before the values are saved. Any signal created from typed
			// text is therefore already selected when the signal box is recorded.
			DialogState state = new DialogState(reception);
			state.SaveCommand = GetSaveCommand();
			state.SaveValue(signalComboBox);
			state.SaveValue(customIDTextBox);
			state.SaveValue(hyperLinkTextBox);
			state.SaveValue(stereotypeComboBox);
			state.SaveValue(multiDocumentationControl);
			state.SaveValue(visibilityComboBox);

			// These keys name the values that can be read back from the stored state.
			state.AddSimpleValueRetriever("Signal", signalComboBox);
			state.AddSimpleValueRetriever("VisibilityName", visibilityComboBox);

			return state;
		}

		private void ChooseSignalButton_Click(object sender, EventArgs e)
		{
			using (ElementPickerForm filePicker = new ElementPickerForm(project, false))
			{
				filePicker.Owner = this;
				filePicker.Filter = new ProjectItemFilter(x => x is UmlSignal);
				if (filePicker.ShowDialog() == DialogResult.OK)
				{
					var signal = filePicker.SelectedModelElement;
					// The picked element is added only if that same instance is not already
					// listed, so repeated picks do not duplicate entries.
					if (!signalComboBox.Items.Any(x => x == signal))
					{
						signalComboBox.AddItem(signal);
					}

					signalComboBox.SelectedItem = signal;
				}
			}
		}
		#endregion
		#region IRestorableDialog Members

		public void SetState(DialogState state)
		{
			// Rebinding from the model first lets the restored values overwrite the freshly loaded
			// ones, not the other way round.
			BindData();

			state.RestoreTo(this);
		}

		/// <summary>
		/// Maps field names to their controls. "Url" maps to the hyperlink box, and any other name,
		/// including "VisibilityName", returns null.
		/// </summary>
		public ValueExtractor GetValueExtractor(string fieldName)
		{
			switch (fieldName)
			{
				case "Signal":
					return new ValueExtractor(signalComboBox);
				case "CustomID":
					return new ValueExtractor(customIDTextBox);
				case "Url":
					return new ValueExtractor(hyperLinkTextBox);
				case "Visibility":
					return new ValueExtractor(visibilityComboBox);
				default:
					return null;
			}
		}
		#endregion

		private void SignalComboBox_Paint(object sender, PaintEventArgs e)
		{
			// Focus is taken on first paint, once the control is visible.
			if (!firstControlFocusSet)
			{
				firstControlFocusSet = true;
				signalComboBox.Select();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainTabControl = new System.Windows.Forms.TabControl();
			this.generalTabPage = new System.Windows.Forms.TabPage();
			this.panel = new System.Windows.Forms.Panel();
			this.visibilityLabel = new System.Windows.Forms.Label();
			this.signalLabel = new System.Windows.Forms.Label();
			this.visibilityComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			this.signalComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			this.chooseSignalButton = new System.Windows.Forms.Button();
			this.customIDLabel = new System.Windows.Forms.Label();
			this.chooseStereotypesButton = new System.Windows.Forms.Button();
			this.customIDTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.stereotypeComboBox = new ElleRen.Dialogs.Properties.StereotypeComboBox();
			this.browseButton = new System.Windows.Forms.Button();
			this.stereotypesLabel = new System.Windows.Forms.Label();
			this.hyperlinkUrlLabel = new System.Windows.Forms.Label();
			this.hyperLinkTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.documentationTabPage = new System.Windows.Forms.TabPage();
			this.multiDocumentationControl = new ElleRen.Controls.Documentation.MultiDocumentationControl();
			this.associatedDiagramsTabPage = new System.Windows.Forms.TabPage();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.mainTabControl.SuspendLayout();
			this.generalTabPage.SuspendLayout();
			this.panel.SuspendLayout();
			this.documentationTabPage.SuspendLayout();
			this.SuspendLayout();
			//
			// mainTabControl
			//
			this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mainTabControl.Controls.Add(this.generalTabPage);
			this.mainTabControl.Controls.Add(this.documentationTabPage);
			this.mainTabControl.Controls.Add(this.associatedDiagramsTabPage);
			this.mainTabControl.Location = new System.Drawing.Point(12, 12);
			this.mainTabControl.Name = "mainTabControl";
			this.mainTabControl.SelectedIndex = 0;
			this.mainTabControl.Size = new System.Drawing.Size(409, 397);
			this.mainTabControl.TabIndex = 0;
			//
			// generalTabPage
			//
			this.generalTabPage.Controls.Add(this.panel);
			this.generalTabPage.Location = new System.Drawing.Point(4, 22);
			this.generalTabPage.Name = "generalTabPage";
			this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.generalTabPage.Size = new System.Drawing.Size(401, 371);
			this.generalTabPage.TabIndex = 0;
			this.generalTabPage.Text = "##General";
			this.generalTabPage.UseVisualStyleBackColor = true;
			//
			// panel
			//
			this.panel.Controls.Add(this.visibilityLabel);
			this.panel.Controls.Add(this.signalLabel);
			this.panel.Controls.Add(this.visibilityComboBox);
			this.panel.Controls.Add(this.signalComboBox);
			this.panel.Controls.Add(this.chooseSignalButton);
			this.panel.Controls.Add(this.customIDLabel);
			this.panel.Controls.Add(this.chooseStereotypesButton);
			this.panel.Controls.Add(this.customIDTextBox);
			this.panel.Controls.Add(this.stereotypeComboBox);
			this.panel.Controls.Add(this.browseButton);
			this.panel.Controls.Add(this.stereotypesLabel);
			this.panel.Controls.Add(this.hyperlinkUrlLabel);
			this.panel.Controls.Add(this.hyperLinkTextBox);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(3, 3);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(395, 365);
			this.panel.TabIndex = 13;
			//
			// visibilityLabel
			//
			this.visibilityLabel.AutoSize = true;
			this.visibilityLabel.Location = new System.Drawing.Point(3, 128);
			this.visibilityLabel.Name = "visibilityLabel";
			this.visibilityLabel.Size = new System.Drawing.Size(57, 13);
			this.visibilityLabel.TabIndex = 11;
			this.visibilityLabel.Text = "##Visibility";
			//
			// signalLabel
			//
			this.signalLabel.AutoSize = true;
			this.signalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.signalLabel.Location = new System.Drawing.Point(3, 8);
			this.signalLabel.Name = "signalLabel";
			this.signalLabel.Size = new System.Drawing.Size(58, 13);
			this.signalLabel.TabIndex = 0;
			this.signalLabel.Text = "##Signal";
			//
			// visibilityComboBox
			//
			this.visibilityComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.visibilityComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
			this.visibilityComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
			this.visibilityComboBox.AutoHeight = false;
			this.visibilityComboBox.BackColor = System.Drawing.SystemColors.Window;
			this.visibilityComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.visibilityComboBox.ButtonSize = 20;
			this.visibilityComboBox.CustomItemDrawing = false;
			this.visibilityComboBox.DataSource = null;
			this.visibilityComboBox.DisplayMember = null;
			this.visibilityComboBox.DropDownHeight = 0;
			this.visibilityComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
			this.visibilityComboBox.DropDownWidth = 0;
			this.visibilityComboBox.ItemCreationFunc = null;
			this.visibilityComboBox.ItemHeight = null;
			this.visibilityComboBox.ItemOffset = 3;
			this.visibilityComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
			this.visibilityComboBox.Location = new System.Drawing.Point(101, 125);
			this.visibilityComboBox.MaxDropDownItems = 10;
			this.visibilityComboBox.MaxLength = 32767;
			this.visibilityComboBox.Name = "visibilityComboBox";
			this.visibilityComboBox.SelectedIndex = -1;
			this.visibilityComboBox.SelectedItem = null;
			this.visibilityComboBox.SelectedListItem = null;
			this.visibilityComboBox.SelectedValue = null;
			this.visibilityComboBox.SelectionLength = 0;
			this.visibilityComboBox.SelectionStart = 0;
			this.visibilityComboBox.ShowBorder = true;
			this.visibilityComboBox.Size = new System.Drawing.Size(291, 24);
			this.visibilityComboBox.TabIndex = 12;
			this.visibilityComboBox.UseDefaultTheme = true;
			this.visibilityComboBox.UseSystemTheme = true;
			this.visibilityComboBox.ValueMember = null;
			//
			// signalComboBox
			//
			this.signalComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.signalComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
			this.signalComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
			this.signalComboBox.AutoHeight = false;
			this.signalComboBox.BackColor = System.Drawing.SystemColors.Window;
			this.signalComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.signalComboBox.ButtonSize = 20;
			this.signalComboBox.CustomItemDrawing = false;
			this.signalComboBox.DataSource = null;
			this.signalComboBox.DisplayMember = null;
			this.signalComboBox.DropDownHeight = 0;
			this.signalComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDown;
			this.signalComboBox.DropDownWidth = 0;
			this.signalComboBox.ItemCreationFunc = null;
			this.signalComboBox.ItemHeight = null;
			this.signalComboBox.ItemOffset = 3;
			this.signalComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
			this.signalComboBox.Location = new System.Drawing.Point(101, 5);
			this.signalComboBox.MaxDropDownItems = 10;
			this.signalComboBox.MaxLength = 32767;
			this.signalComboBox.Name = "signalComboBox";
			this.signalComboBox.SelectedIndex = -1;
			this.signalComboBox.SelectedItem = null;
			this.signalComboBox.SelectedListItem = null;
			this.signalComboBox.SelectedValue = null;
			this.signalComboBox.SelectionLength = 0;
			this.signalComboBox.SelectionStart = 0;
			this.signalComboBox.ShowBorder = true;
			this.signalComboBox.Size = new System.Drawing.Size(260, 24);
			this.signalComboBox.TabIndex = 1;
			this.signalComboBox.UseDefaultTheme = true;
			this.signalComboBox.UseSystemTheme = true;
			this.signalComboBox.ValueMember = null;
			this.signalComboBox.Paint += new System.Windows.Forms.PaintEventHandler(this.SignalComboBox_Paint);
			//
			// chooseSignalButton
			//
			this.chooseSignalButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chooseSignalButton.Location = new System.Drawing.Point(367, 5);
			this.chooseSignalButton.Name = "chooseSignalButton";
			this.chooseSignalButton.Size = new System.Drawing.Size(25, 24);
			this.chooseSignalButton.TabIndex = 2;
			this.chooseSignalButton.Text = "...";
			this.chooseSignalButton.UseVisualStyleBackColor = true;
			this.chooseSignalButton.Click += new System.EventHandler(this.ChooseSignalButton_Click);
			//
			// customIDLabel
			//
			this.customIDLabel.AutoSize = true;
			this.customIDLabel.Location = new System.Drawing.Point(3, 38);
			this.customIDLabel.Name = "customIDLabel";
			this.customIDLabel.Size = new System.Drawing.Size(32, 13);
			this.customIDLabel.TabIndex = 3;
			this.customIDLabel.Text = "##ID";
			//
			// chooseStereotypesButton
			//
			this.chooseStereotypesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chooseStereotypesButton.Location = new System.Drawing.Point(367, 95);
			this.chooseStereotypesButton.Name = "chooseStereotypesButton";
			this.chooseStereotypesButton.Size = new System.Drawing.Size(25, 24);
			this.chooseStereotypesButton.TabIndex = 10;
			this.chooseStereotypesButton.Text = "...";
			this.chooseStereotypesButton.UseVisualStyleBackColor = true;
			//
			// customIDTextBox
			//
			this.customIDTextBox.AcceptsReturn = false;
			this.customIDTextBox.AcceptsTab = false;
			this.customIDTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.customIDTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
			this.customIDTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
			this.customIDTextBox.AutoHeight = false;
			this.customIDTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.customIDTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.customIDTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.customIDTextBox.Lines = new string[0];
			this.customIDTextBox.Location = new System.Drawing.Point(101, 35);
			this.customIDTextBox.MaxLength = 32767;
			this.customIDTextBox.Modified = false;
			this.customIDTextBox.Multiline = false;
			this.customIDTextBox.Name = "customIDTextBox";
			this.customIDTextBox.PasswordChar = '\0';
			this.customIDTextBox.ReadOnly = false;
			this.customIDTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.customIDTextBox.SelectedText = "";
			this.customIDTextBox.SelectionLength = 0;
			this.customIDTextBox.SelectionStart = 0;
			this.customIDTextBox.ShowBorder = true;
			this.customIDTextBox.Size = new System.Drawing.Size(291, 24);
			this.customIDTextBox.TabIndex = 4;
			this.customIDTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.customIDTextBox.UseDefaultTheme = true;
			this.customIDTextBox.UseSystemPasswordChar = false;
			this.customIDTextBox.UseSystemTheme = true;
			this.customIDTextBox.WordWrap = true;
			//
			// stereotypeComboBox
			//
			this.stereotypeComboBox.AllowCustomValues = true;
			this.stereotypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.stereotypeComboBox.BackColor = System.Drawing.SystemColors.Window;
			this.stereotypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.stereotypeComboBox.EditedItem = null;
			this.stereotypeComboBox.ItemOffset = 3;
			this.stereotypeComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
			this.stereotypeComboBox.Location = new System.Drawing.Point(101, 95);
			this.stereotypeComboBox.Name = "stereotypeComboBox";
			this.stereotypeComboBox.Padding = new System.Windows.Forms.Padding(2);
			this.stereotypeComboBox.ShowBorder = true;
			this.stereotypeComboBox.Size = new System.Drawing.Size(260, 24);
			this.stereotypeComboBox.TabIndex = 9;
			this.stereotypeComboBox.UseDefaultTheme = true;
			//
			// browseButton
			//
			this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.browseButton.Location = new System.Drawing.Point(367, 65);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(25, 24);
			this.browseButton.TabIndex = 7;
			this.browseButton.Text = "...";
			this.browseButton.UseVisualStyleBackColor = true;
			//
			// stereotypesLabel
			//
			this.stereotypesLabel.AutoSize = true;
			this.stereotypesLabel.Location = new System.Drawing.Point(3, 101);
			this.stereotypesLabel.Name = "stereotypesLabel";
			this.stereotypesLabel.Size = new System.Drawing.Size(77, 13);
			this.stereotypesLabel.TabIndex = 8;
			this.stereotypesLabel.Text = "##Stereotypes";
			//
			// hyperlinkUrlLabel
			//
			this.hyperlinkUrlLabel.AutoSize = true;
			this.hyperlinkUrlLabel.Location = new System.Drawing.Point(3, 68);
			this.hyperlinkUrlLabel.Name = "hyperlinkUrlLabel";
			this.hyperlinkUrlLabel.Size = new System.Drawing.Size(43, 13);
			this.hyperlinkUrlLabel.TabIndex = 5;
			this.hyperlinkUrlLabel.Text = "##URL";
			//
			// hyperLinkTextBox
			//
			this.hyperLinkTextBox.AcceptsReturn = false;
			this.hyperLinkTextBox.AcceptsTab = false;
			this.hyperLinkTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.hyperLinkTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
			this.hyperLinkTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
			this.hyperLinkTextBox.AutoHeight = false;
			this.hyperLinkTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.hyperLinkTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.hyperLinkTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.hyperLinkTextBox.Lines = new string[0];
			this.hyperLinkTextBox.Location = new System.Drawing.Point(101, 65);
			this.hyperLinkTextBox.MaxLength = 32767;
			this.hyperLinkTextBox.Modified = false;
			this.hyperLinkTextBox.Multiline = false;
			this.hyperLinkTextBox.Name = "hyperLinkTextBox";
			this.hyperLinkTextBox.PasswordChar = '\0';
			this.hyperLinkTextBox.ReadOnly = false;
			this.hyperLinkTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.hyperLinkTextBox.SelectedText = "";
			this.hyperLinkTextBox.SelectionLength = 0;
			this.hyperLinkTextBox.SelectionStart = 0;
			this.hyperLinkTextBox.ShowBorder = true;
			this.hyperLinkTextBox.Size = new System.Drawing.Size(260, 24);
			this.hyperLinkTextBox.TabIndex = 6;
			this.hyperLinkTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.hyperLinkTextBox.UseDefaultTheme = true;
			this.hyperLinkTextBox.UseSystemPasswordChar = false;
			this.hyperLinkTextBox.UseSystemTheme = true;
			this.hyperLinkTextBox.WordWrap = true;
			//
			// documentationTabPage
			//
			this.documentationTabPage.Controls.Add(this.multiDocumentationControl);
			this.documentationTabPage.Location = new System.Drawing.Point(4, 22);
			this.documentationTabPage.Name = "documentationTabPage";
			this.documentationTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.documentationTabPage.Size = new System.Drawing.Size(401, 371);
			this.documentationTabPage.TabIndex = 1;
			this.documentationTabPage.Text = "##Documentation";
			this.documentationTabPage.UseVisualStyleBackColor = true;
			//
			// multiDocumentationControl
			//
			this.multiDocumentationControl.ActiveElement = null;
			this.multiDocumentationControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.multiDocumentationControl.Location = new System.Drawing.Point(3, 3);
			this.multiDocumentationControl.Name = "multiDocumentationControl";
			this.multiDocumentationControl.Project = null;
			this.multiDocumentationControl.Size = new System.Drawing.Size(395, 365);
			this.multiDocumentationControl.TabIndex = 0;
			//
			// associatedDiagramsTabPage
			//
			this.associatedDiagramsTabPage.Location = new System.Drawing.Point(4, 22);
			this.associatedDiagramsTabPage.Name = "associatedDiagramsTabPage";
			this.associatedDiagramsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.associatedDiagramsTabPage.Size = new System.Drawing.Size(401, 371);
			this.associatedDiagramsTabPage.TabIndex = 2;
			this.associatedDiagramsTabPage.Text = "##AssociatedDiagrams";
			this.associatedDiagramsTabPage.UseVisualStyleBackColor = true;
			//
			// cancelButton
			//
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(346, 415);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			//
			// okButton
			//
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(265, 415);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "%%Buttons.OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.OkButton_Click);
			//
			// ReceptionEditorForm
			//
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(433, 450);
			this.Controls.Add(this.mainTabControl);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Location = new System.Drawing.Point(0, 0);
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.Name = "ReceptionEditorForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ReceptionEditorForm";
			this.Load += new System.EventHandler(this.ReceptionEditorForm_Load);
			this.mainTabControl.ResumeLayout(false);
			this.generalTabPage.ResumeLayout(false);
			this.panel.ResumeLayout(false);
			this.panel.PerformLayout();
			this.documentationTabPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
