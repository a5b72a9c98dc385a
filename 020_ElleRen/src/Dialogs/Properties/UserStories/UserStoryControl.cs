/*
 * Property page for a user story, built on PropertiesEditorPage. The constructor builds the
 * controls, localizes them and fills the sprint list. LoadElement copies the story's fields into
 * the controls. The Tag of the user-type, parent and epic boxes holds the linked model element,
 * while Text shows its name. GetSaveCommand(ref IModelElement) reads the controls back into one
 * combined command of per-field set commands. The picker buttons fill Text and Tag together, and
 * typing in the user-type box drops the actor link so that only the typed text is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.PropertiesCommands.UserStories;
using ElleRen.Core.DiagramItems.UserStories;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using ElleRen.ProjectTreeCreation;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties.UserStories
{
	public class UserStoryControl : PropertiesEditorPage, ILocalizable
	{
		private System.ComponentModel.IContainer components;

		private TextBox userTypeTextBox;
		private Label userTypeLabel;
		private Button userTypeButton;
		private TextBox goalTextBox;
		private Label goalLabel;
		private Label sprintLabel;
		private TextBox reasonTextBox;
		private Label reasonLabel;
		private TextBox priorityTextBox;
		private Label priorityLabel;
		private TextBox estimatedTimeTextBox;
		private Label estimatedTimeLabel;
		private Label parentLabel;
		private Label epicLabel;
		private Button setEpicButton;
		private TextBox epicTextBox;
		private Button setParentStoryButton;
		private TextBox parentStoryTextBox;
		private ComboBox sprintComboBox;

		public UserStoryControl(ItemPropertiesForm form, Project project)
			: base(form, project)
		{
			InitializeComponent();
			ApplyLocalization();
			BindComboBoxes();
		}

		private void BindComboBoxes()
		{
			// The list is filled once, at construction, with every Sprint the project returns.
			// LoadElement can only preselect a sprint that is among these items.
			sprintComboBox.Items.AddRange(Project.GetElements(true, true, true, x => x is Sprint).Select(x => (object) x).ToArray());
		}

		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			// A diagram element is loaded through its model element.
			return LoadElement(item.ModelElement);
		}

		protected override bool LoadElement(IModelElement item)
		{
			// The cast throws if the item is not a UserStory.
			UserStory m = (UserStory) item;

			goalTextBox.Text = m.Goal;
			reasonTextBox.Text = m.Reason;
			sprintComboBox.SelectedItem = m.Sprint;
			priorityTextBox.Text = m.Priority.ToString();
			estimatedTimeTextBox.Text = m.GetEstimatedTimeString();

			// A linked actor takes precedence over the free-text user type. Setting Text raises
			// TextChanged, but the box is not focused during loading, so the Tag set just before
			// it is kept.
			if (m.Actor != null)
			{
				userTypeTextBox.Tag = m.Actor;
				userTypeTextBox.Text = m.Actor.Name;
			}
			else
				userTypeTextBox.Text = m.UserType;

			// Parent and epic are written only when a link exists. Their boxes are read-only, so
			// Tag changes only here or through the pickers.
			if (m.Parent != null)
			{
				parentStoryTextBox.Tag = m.Parent;
				parentStoryTextBox.Text = m.Parent.Name;
			}
			if (m.Epic != null)
			{
				epicTextBox.Tag = m.Epic;
				epicTextBox.Text = m.Epic.Name;
			}

			return true;
		}

		public override Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			return null;
		}

		public override Command GetSaveCommand(ref IModelElement item)
		{
			List<Command> cmds = new List<Command>();

			UserStory model = (UserStory) item;

			cmds.Add(new SetGoalCommand(model, goalTextBox.Text));
			cmds.Add(new SetReasonCommand(model, reasonTextBox.Text));
			// The Tag is null after a manual edit, so only the text is passed and no actor is
			// linked.
			cmds.Add(new SetUserTypeCommand(model, userTypeTextBox.Text, userTypeTextBox.Tag as UmlActor));
			// 0 is passed as the fallback value for priority text.
			cmds.Add(new SetPriorityCommand(model, Parsers.ParseInt(priorityTextBox.Text, 0)));
			cmds.Add(new SetEstimatedTimeCommand(model, UserStory.ParseEstimatedTime(estimatedTimeTextBox.Text)));
			// With nothing selected, `as Sprint` yields null.
			cmds.Add(new SetSprintCommand(model, sprintComboBox.SelectedItem as Sprint));
			cmds.Add(new SetParentStoryCommand(model, parentStoryTextBox.Tag as UserStory));
			cmds.Add(new SetEpicStoryCommand(model, epicTextBox.Tag as UserStory));

			// All eight field changes are wrapped under one name so they are applied as a single
			// command.
			return new CombinedCommand("SetUserStoryProperties", cmds);
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer s = Localizer.Instance.GetControlLocalizer(this);
			s.AutoLocalizeControl(this);
			return s;
		}

		public string LocalizedFormName
		{
			get { return "UserStoryDefinition"; }
		}

		private void browseActorButton_Click(object sender, EventArgs e)
		{
			ElementPickerForm ep = new ElementPickerForm(Project, false);
			ep.Filter = x => x is UmlActor;
			// Cancelling leaves both Text and Tag unchanged.
			if (ep.ShowDialog() != DialogResult.OK)
				return;

			// Text is set before Tag, so the TextChanged handler cannot wipe the new actor link.
			userTypeTextBox.Text = ep.SelectedModelElement.Name;
			userTypeTextBox.Tag = ep.SelectedModelElement;
		}

		private void userTypeTextBox_TextChanged(object sender, EventArgs e)
		{
			FieldValueChanged();

			//If the user modified the textbox manually, unset link to existing actor
			if (userTypeTextBox.Focused)
				userTypeTextBox.Tag = null;
		}

		private void goalTextBox_TextChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void reasonTextBox_TextChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void sprintTextBox_TextChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void priorityTextBox_TextChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void estimatedTimeTextBox_TextChanged(object sender, EventArgs e)
		{
			FieldValueChanged();
		}

		private void setEpicButton_Click(object sender, EventArgs e)
		{
			ElementPickerForm ep = new ElementPickerForm(Project, false);
			// The epic picker, like the parent picker, offers any UserStory.
			ep.Filter = x => x is UserStory;
			if (ep.ShowDialog() != DialogResult.OK)
				return;

			epicTextBox.Text = ep.SelectedModelElement.Name;
			epicTextBox.Tag = ep.SelectedModelElement;
		}

		private void setParentStoryButton_Click(object sender, EventArgs e)
		{
			ElementPickerForm ep = new ElementPickerForm(Project, false);
			ep.Filter = x => x is UserStory;
			if (ep.ShowDialog() != DialogResult.OK)
				return;

			parentStoryTextBox.Text = ep.SelectedModelElement.Name;
			parentStoryTextBox.Tag = ep.SelectedModelElement;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container, if one was created, before the base control.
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
			this.userTypeTextBox = new System.Windows.Forms.TextBox();
			this.userTypeLabel = new System.Windows.Forms.Label();
			this.userTypeButton = new System.Windows.Forms.Button();
			this.goalTextBox = new System.Windows.Forms.TextBox();
			this.goalLabel = new System.Windows.Forms.Label();
			this.sprintLabel = new System.Windows.Forms.Label();
			this.reasonTextBox = new System.Windows.Forms.TextBox();
			this.reasonLabel = new System.Windows.Forms.Label();
			this.priorityTextBox = new System.Windows.Forms.TextBox();
			this.priorityLabel = new System.Windows.Forms.Label();
			this.estimatedTimeTextBox = new System.Windows.Forms.TextBox();
			this.estimatedTimeLabel = new System.Windows.Forms.Label();
			this.parentLabel = new System.Windows.Forms.Label();
			this.epicLabel = new System.Windows.Forms.Label();
			this.setEpicButton = new System.Windows.Forms.Button();
			this.epicTextBox = new System.Windows.Forms.TextBox();
			this.setParentStoryButton = new System.Windows.Forms.Button();
			this.parentStoryTextBox = new System.Windows.Forms.TextBox();
			this.sprintComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			//
			// userTypeTextBox
			//
			this.userTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.userTypeTextBox.Location = new System.Drawing.Point(134, 59);
			this.userTypeTextBox.Name = "userTypeTextBox";
			this.userTypeTextBox.Size = new System.Drawing.Size(230, 20);
			this.userTypeTextBox.TabIndex = 7;
			this.userTypeTextBox.TextChanged += new System.EventHandler(this.userTypeTextBox_TextChanged);
			//
			// userTypeLabel
			//
			this.userTypeLabel.AutoSize = true;
			this.userTypeLabel.Location = new System.Drawing.Point(3, 62);
			this.userTypeLabel.Name = "userTypeLabel";
			this.userTypeLabel.Size = new System.Drawing.Size(67, 13);
			this.userTypeLabel.TabIndex = 6;
			this.userTypeLabel.Text = "##UserType";
			//
			// userTypeButton
			//
			this.userTypeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.userTypeButton.Location = new System.Drawing.Point(370, 57);
			this.userTypeButton.Name = "userTypeButton";
			this.userTypeButton.Size = new System.Drawing.Size(33, 23);
			this.userTypeButton.TabIndex = 8;
			this.userTypeButton.Text = "...";
			this.userTypeButton.UseVisualStyleBackColor = true;
			this.userTypeButton.Click += new System.EventHandler(this.browseActorButton_Click);
			//
			// goalTextBox
			//
			this.goalTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.goalTextBox.Location = new System.Drawing.Point(134, 85);
			this.goalTextBox.Multiline = true;
			this.goalTextBox.Name = "goalTextBox";
			this.goalTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.goalTextBox.Size = new System.Drawing.Size(269, 89);
			this.goalTextBox.TabIndex = 10;
			this.goalTextBox.TextChanged += new System.EventHandler(this.goalTextBox_TextChanged);
			//
			// goalLabel
			//
			this.goalLabel.AutoSize = true;
			this.goalLabel.Location = new System.Drawing.Point(3, 88);
			this.goalLabel.Name = "goalLabel";
			this.goalLabel.Size = new System.Drawing.Size(43, 13);
			this.goalLabel.TabIndex = 9;
			this.goalLabel.Text = "##Goal";
			//
			// sprintLabel
			//
			this.sprintLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.sprintLabel.AutoSize = true;
			this.sprintLabel.Location = new System.Drawing.Point(3, 235);
			this.sprintLabel.Name = "sprintLabel";
			this.sprintLabel.Size = new System.Drawing.Size(48, 13);
			this.sprintLabel.TabIndex = 13;
			this.sprintLabel.Text = "##Sprint";
			//
			// reasonTextBox
			//
			this.reasonTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.reasonTextBox.Location = new System.Drawing.Point(134, 180);
			this.reasonTextBox.Multiline = true;
			this.reasonTextBox.Name = "reasonTextBox";
			this.reasonTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.reasonTextBox.Size = new System.Drawing.Size(269, 46);
			this.reasonTextBox.TabIndex = 12;
			this.reasonTextBox.TextChanged += new System.EventHandler(this.reasonTextBox_TextChanged);
			//
			// reasonLabel
			//
			this.reasonLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.reasonLabel.AutoSize = true;
			this.reasonLabel.Location = new System.Drawing.Point(3, 183);
			this.reasonLabel.Name = "reasonLabel";
			this.reasonLabel.Size = new System.Drawing.Size(58, 13);
			this.reasonLabel.TabIndex = 11;
			this.reasonLabel.Text = "##Reason";
			//
			// priorityTextBox
			//
			this.priorityTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.priorityTextBox.Location = new System.Drawing.Point(134, 258);
			this.priorityTextBox.Name = "priorityTextBox";
			this.priorityTextBox.Size = new System.Drawing.Size(269, 20);
			this.priorityTextBox.TabIndex = 16;
			this.priorityTextBox.TextChanged += new System.EventHandler(this.priorityTextBox_TextChanged);
			//
			// priorityLabel
			//
			this.priorityLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.priorityLabel.AutoSize = true;
			this.priorityLabel.Location = new System.Drawing.Point(3, 261);
			this.priorityLabel.Name = "priorityLabel";
			this.priorityLabel.Size = new System.Drawing.Size(52, 13);
			this.priorityLabel.TabIndex = 15;
			this.priorityLabel.Text = "##Priority";
			//
			// estimatedTimeTextBox
			//
			this.estimatedTimeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.estimatedTimeTextBox.Location = new System.Drawing.Point(134, 284);
			this.estimatedTimeTextBox.Name = "estimatedTimeTextBox";
			this.estimatedTimeTextBox.Size = new System.Drawing.Size(269, 20);
			this.estimatedTimeTextBox.TabIndex = 18;
			this.estimatedTimeTextBox.TextChanged += new System.EventHandler(this.estimatedTimeTextBox_TextChanged);
			//
			// estimatedTimeLabel
			//
			this.estimatedTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.estimatedTimeLabel.AutoSize = true;
			this.estimatedTimeLabel.Location = new System.Drawing.Point(3, 287);
			this.estimatedTimeLabel.Name = "estimatedTimeLabel";
			this.estimatedTimeLabel.Size = new System.Drawing.Size(90, 13);
			this.estimatedTimeLabel.TabIndex = 17;
			this.estimatedTimeLabel.Text = "##EstimatedTime";
			//
			// parentLabel
			//
			this.parentLabel.AutoSize = true;
			this.parentLabel.Location = new System.Drawing.Point(3, 33);
			this.parentLabel.Name = "parentLabel";
			this.parentLabel.Size = new System.Drawing.Size(52, 13);
			this.parentLabel.TabIndex = 3;
			this.parentLabel.Text = "##Parent";
			//
			// epicLabel
			//
			this.epicLabel.AutoSize = true;
			this.epicLabel.Location = new System.Drawing.Point(3, 6);
			this.epicLabel.Name = "epicLabel";
			this.epicLabel.Size = new System.Drawing.Size(42, 13);
			this.epicLabel.TabIndex = 0;
			this.epicLabel.Text = "##Epic";
			//
			// setEpicButton
			//
			this.setEpicButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.setEpicButton.Location = new System.Drawing.Point(370, 1);
			this.setEpicButton.Name = "setEpicButton";
			this.setEpicButton.Size = new System.Drawing.Size(33, 23);
			this.setEpicButton.TabIndex = 2;
			this.setEpicButton.Text = "...";
			this.setEpicButton.UseVisualStyleBackColor = true;
			this.setEpicButton.Click += new System.EventHandler(this.setEpicButton_Click);
			//
			// epicTextBox
			//
			this.epicTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.epicTextBox.Location = new System.Drawing.Point(134, 3);
			this.epicTextBox.Name = "epicTextBox";
			this.epicTextBox.ReadOnly = true;
			this.epicTextBox.Size = new System.Drawing.Size(230, 20);
			this.epicTextBox.TabIndex = 1;
			//
			// setParentStoryButton
			//
			this.setParentStoryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.setParentStoryButton.Location = new System.Drawing.Point(370, 28);
			this.setParentStoryButton.Name = "setParentStoryButton";
			this.setParentStoryButton.Size = new System.Drawing.Size(33, 23);
			this.setParentStoryButton.TabIndex = 5;
			this.setParentStoryButton.Text = "...";
			this.setParentStoryButton.UseVisualStyleBackColor = true;
			this.setParentStoryButton.Click += new System.EventHandler(this.setParentStoryButton_Click);
			//
			// parentStoryTextBox
			//
			this.parentStoryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.parentStoryTextBox.Location = new System.Drawing.Point(134, 30);
			this.parentStoryTextBox.Name = "parentStoryTextBox";
			this.parentStoryTextBox.ReadOnly = true;
			this.parentStoryTextBox.Size = new System.Drawing.Size(230, 20);
			this.parentStoryTextBox.TabIndex = 4;
			//
			// sprintComboBox
			//
			this.sprintComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.sprintComboBox.FormattingEnabled = true;
			this.sprintComboBox.Location = new System.Drawing.Point(134, 232);
			this.sprintComboBox.Name = "sprintComboBox";
			this.sprintComboBox.Size = new System.Drawing.Size(269, 21);
			this.sprintComboBox.TabIndex = 14;
			//
			// UserStoryControl
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.sprintComboBox);
			this.Controls.Add(this.setParentStoryButton);
			this.Controls.Add(this.parentStoryTextBox);
			this.Controls.Add(this.setEpicButton);
			this.Controls.Add(this.epicTextBox);
			this.Controls.Add(this.epicLabel);
			this.Controls.Add(this.parentLabel);
			this.Controls.Add(this.estimatedTimeLabel);
			this.Controls.Add(this.priorityTextBox);
			this.Controls.Add(this.priorityLabel);
			this.Controls.Add(this.reasonTextBox);
			this.Controls.Add(this.reasonLabel);
			this.Controls.Add(this.sprintLabel);
			this.Controls.Add(this.goalTextBox);
			this.Controls.Add(this.goalLabel);
			this.Controls.Add(this.userTypeButton);
			this.Controls.Add(this.userTypeTextBox);
			this.Controls.Add(this.userTypeLabel);
			this.Controls.Add(this.estimatedTimeTextBox);
			this.MinimumSize = new System.Drawing.Size(250, 250);
			this.Name = "UserStoryControl";
			this.Size = new System.Drawing.Size(406, 307);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
