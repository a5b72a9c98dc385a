/*
 * Shows a dialog with a name box and a description box, used for a new alias group and, through
 * the second constructor, for editing an existing one. On OK it builds a fresh AliasGroup from the
 * boxes. OK stays disabled until the name holds a non-blank character.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen
{
	/// <summary>
	/// Asks for the name and description of a new alias group, or of an edited one; Result holds
	/// them after OK, the edited group itself stays unchanged.
	/// </summary>
	public class AliasGroupForm : DialogForm
	{
		private Label nameLabel;
		private ThemedTextBox nameTextBox;
		private Label descriptionLabel;
		private ThemedTextBox descriptionTextBox;
		private Button okButton;
		private Button cancelButton;

		public override string LocalizedFormName => "AliasGroupForm";

		/// <summary>
		/// The group as the user filled it in; null until OK is clicked.
		/// </summary>
		public AliasGroup Result { get; private set; }

		public AliasGroupForm()
		{
			InitializeComponent();
			InitializeScalingAndTheme();
			ApplyLocalization();
		}

		public AliasGroupForm(AliasGroup group)
			: this()
		{
			// Setting the name raises TextChanged, which enables OK when the existing name is not
			// blank.
			nameTextBox.Text = group.Name;
			descriptionTextBox.Text = group.Description;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// Only the name is trimmed; the description is kept exactly as typed.
			Result = new AliasGroup(nameTextBox.Text.Trim()) { Description = descriptionTextBox.Text };
		}

		private void NameTextBox_TextChanged(object sender, EventArgs e)
		{
			okButton.Enabled = nameTextBox.Text.Trim().Length > 0;
		}

		private void InitializeComponent()
		{
			nameLabel = new Label();
			nameTextBox = new ThemedTextBox();
			descriptionLabel = new Label();
			descriptionTextBox = new ThemedTextBox();
			okButton = new Button();
			cancelButton = new Button();
			SuspendLayout();

			nameLabel.AutoSize = true;
			nameLabel.Location = new Point(12, 15);
			nameLabel.Name = "nameLabel";
			nameLabel.Text = "##Name";
			nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			nameTextBox.Location = new Point(110, 12);
			nameTextBox.Name = "nameTextBox";
			nameTextBox.Size = new Size(262, 23);
			nameTextBox.TabIndex = 0;
			nameTextBox.TextChanged += NameTextBox_TextChanged;
			descriptionLabel.AutoSize = true;
			descriptionLabel.Location = new Point(12, 44);
			descriptionLabel.Name = "descriptionLabel";
			descriptionLabel.Text = "##Description";
			descriptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			descriptionTextBox.Location = new Point(110, 41);
			descriptionTextBox.Multiline = true;
			descriptionTextBox.Name = "descriptionTextBox";
			descriptionTextBox.Size = new Size(262, 70);
			descriptionTextBox.TabIndex = 1;
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.DialogResult = DialogResult.OK;
			okButton.Enabled = false;
			okButton.Location = new Point(216, 124);
			okButton.Name = "okButton";
			okButton.Size = new Size(75, 25);
			okButton.TabIndex = 2;
			okButton.Text = "##OK";
			okButton.Click += OkButton_Click;
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(297, 124);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new Size(75, 25);
			cancelButton.TabIndex = 3;
			cancelButton.Text = "##Cancel";

			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(384, 161);
			Controls.Add(nameLabel);
			Controls.Add(nameTextBox);
			Controls.Add(descriptionLabel);
			Controls.Add(descriptionTextBox);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			FormBorderStyle = FormBorderStyle.Sizable;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AliasGroupForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "##AliasGroup";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
