/*
 * Collects a template's id, name, author and description. The OK button stays disabled until
 * Field_TextChanged finds a non-empty id that is valid as a file name and a non-empty name.
 * OkButton_Click writes the fields into the assigned template, or into a new template of the
 * constructor's language when none was assigned. The Template setter fills the text boxes, so it
 * depends on InitializeComponent having run in the constructor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.Generation.Templates;

namespace ElleRen.Forms.Templates.SourceCode
{
	/// <summary>
	/// Asks for the id, name, author and description of a new source-code template of a language,
	/// or of a duplicated one. After OK, Template holds them: the template that was set, or a new
	/// one of the language.
	/// </summary>
	public class TemplateForm : DialogForm
	{
		private readonly string languageId;
		/// <summary>
		/// Stays null until the Template property is set or OK is clicked.
		/// </summary>
		private Template template;
		private Label idLabel;
		private ThemedTextBox idTextBox;
		private Label nameLabel;
		private ThemedTextBox nameTextBox;
		private Label authorLabel;
		private ThemedTextBox authorTextBox;
		private Label descriptionLabel;
		private ThemedTextBox descriptionTextBox;
		private Button okButton;
		private Button cancelButton;

		public override string LocalizedFormName => "TemplateForm";

		/// <summary>
		/// Set by the caller when the template is a copy of another one.
		/// </summary>
		public bool IsDuplication { get; set; }

		public Template Template
		{
			get { return template; }
			set
			{
				template = value;
				// Filling the id and name boxes raises Field_TextChanged, so the OK button's state
				// follows the loaded values.
				idTextBox.Text = template?.Id ?? "";
				nameTextBox.Text = template?.Name ?? "";
				authorTextBox.Text = template?.Author ?? "";
				descriptionTextBox.Text = template?.Description ?? "";
			}
		}

		public TemplateForm(string languageId)
		{
			this.languageId = languageId;
			InitializeComponent();
			InitializeScalingAndTheme();
			ApplyLocalization();
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// A new template is created only when none was assigned, using the language id given
			// to the constructor.
			if (template == null)
				template = new Template(languageId);
			// The id and the name are trimmed, while the author and the description are kept
			// exactly as typed.
			template.Id = idTextBox.Text.Trim();
			template.Name = nameTextBox.Text.Trim();
			template.Author = authorTextBox.Text;
			template.Description = descriptionTextBox.Text;
		}

		/// <summary>
		/// The id names the template's folder, so it must be a valid file name.
		/// </summary>
		private void Field_TextChanged(object sender, EventArgs e)
		{
			string id = idTextBox.Text.Trim();
			// For example, an id of "  " trims to empty, and an id of "a/b" contains a character
			// that is invalid in a file name; either one keeps OK disabled.
			okButton.Enabled = id.Length > 0 && id.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
				&& nameTextBox.Text.Trim().Length > 0;
		}

		private static void Place(Control control, int x, int y, int width, int tabIndex)
		{
			control.Location = new Point(x, y);
			control.Width = width;
			control.TabIndex = tabIndex;
		}

		/// <summary>
		/// Only the id and name boxes are wired to Field_TextChanged, because they are the only
		/// fields that are checked. OK starts disabled for an empty form.
		/// </summary>
		private void InitializeComponent()
		{
			idLabel = new Label { AutoSize = true, Name = "idLabel", Text = "##Id", Location = new Point(12, 15) };
			idTextBox = new ThemedTextBox { Name = "idTextBox" };
			nameLabel = new Label { AutoSize = true, Name = "nameLabel", Text = "##Name", Location = new Point(12, 44) };
			nameTextBox = new ThemedTextBox { Name = "nameTextBox" };
			authorLabel = new Label { AutoSize = true, Name = "authorLabel", Text = "##Author", Location = new Point(12, 73) };
			authorTextBox = new ThemedTextBox { Name = "authorTextBox" };
			descriptionLabel = new Label { AutoSize = true, Name = "descriptionLabel", Text = "##Description", Location = new Point(12, 102) };
			descriptionTextBox = new ThemedTextBox { Name = "descriptionTextBox", Multiline = true, Height = 70 };
			okButton = new Button { Name = "okButton", Text = "##OK", DialogResult = DialogResult.OK, Enabled = false, Size = new Size(75, 25) };
			cancelButton = new Button { Name = "cancelButton", Text = "##Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 25) };
			SuspendLayout();

			Place(idTextBox, 110, 12, 262, 0);
			Place(nameTextBox, 110, 41, 262, 1);
			Place(authorTextBox, 110, 70, 262, 2);
			Place(descriptionTextBox, 110, 99, 262, 3);
			Place(okButton, 216, 182, 75, 4);
			Place(cancelButton, 297, 182, 75, 5);
			foreach (Control textBox in new Control[] { idTextBox, nameTextBox, authorTextBox, descriptionTextBox })
				textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			descriptionTextBox.Anchor |= AnchorStyles.Bottom;
			okButton.Anchor = cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			idTextBox.TextChanged += Field_TextChanged;
			nameTextBox.TextChanged += Field_TextChanged;
			okButton.Click += OkButton_Click;

			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(384, 219);
			Controls.AddRange(new Control[] { idLabel, idTextBox, nameLabel, nameTextBox, authorLabel, authorTextBox, descriptionLabel, descriptionTextBox, okButton, cancelButton });
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "TemplateForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "##Template";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
