/*
 * Shows a modal dialog when an export target file already exists. It places a thumbnail of the
 * diagram about to be exported beside a preview of the existing file, when that file loads as an
 * image. The user then picks overwrite, skip or keep both. The constructor fills the name boxes
 * from the existing file's path and renders both previews. On OK the dialog copies the chosen
 * option, the remember flag and two full paths into public properties for the caller to read after
 * it closes.
 */
using System.IO;
using GarreTix.Controls.Base;
using ElleRen.Core.Exporting;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using ElleRen.Properties;

namespace ElleRen.Dialogs.Exporting
{
	/// <summary>
	/// User can define what to do when exporting diagram to existing file in
	/// another handling form (BatchExporter.ExistingFileHandlingType).
	/// </summary>
	public class ExistingFileChoiceForm : DialogForm
	{
		/// <summary>
		/// Folder of the existing file. The text boxes hold bare file names, and both result paths
		/// are rebuilt by combining them with this folder.
		/// </summary>
		private string parentDirectory;
		/// <summary>
		/// Full path of the existing file as given to the constructor; the validation handlers
		/// compare against it ignoring case.
		/// </summary>
		private string originalFileName;
		/// <summary>
		/// Thumbnail owned by this form and released in Dispose.
		/// </summary>
		private System.Drawing.Image newPreview;

		/// <summary>
		/// What to do with existing file to make room for new diagram file.
		/// </summary>
		public BatchExporter.ExistingFileHandlingType ResultHandlingType { get; set; } = BatchExporter.ExistingFileHandlingType.Overwrite;

		/// <summary>
		/// Set from the check box only when OK is accepted; stays false on cancel.
		/// </summary>
		public bool RememberChoice { get; private set; }

		/// <summary>
		/// Name of new existing file to use in place of existing one.
		/// </summary>
		public string ChangedOriginalName { get; private set; }

		/// <summary>
		/// Name of new exported diagram file.
		/// </summary>
		public string NewFileName { get; private set; }

		/// <summary>
		/// ctor.
		/// </summary>
		public ExistingFileChoiceForm(string originalFileName, Diagram diagram)
		{
			// Must run first, because SetFileNames and SetPreviewImages write into controls
			// created here.
			InitializeComponent();

			this.originalFileName = originalFileName;
			SetFileNames();
			SetPreviewImages(diagram);
		}

		private void SetPreviewImages(Diagram diagram)
		{
			// The thumbnail is rendered at the picture box's size at construction time; the box's
			// Zoom layout scales it on later resizes.
			newPreview = BitmapDiagramExporter.GetThumbnail(diagram, new System.Drawing.Size(newPreviewPictureBox.Width, newPreviewPictureBox.Height),
				false);
			newPreviewPictureBox.BackgroundImage = newPreview;
			try
			{
				// Image.FromFile keeps the file locked until disposed, so a Bitmap copy is shown
				// and the loaded image is released at once, leaving the existing file free to be
				// overwritten or renamed.
				System.Drawing.Image originalImage = System.Drawing.Image.FromFile(originalFileName);
				existingPreviewPictureBox.BackgroundImage = new System.Drawing.Bitmap(originalImage);
				originalImage.Dispose();
			}
			catch (System.Exception)
			{
				//not image original - do nothing
			}
		}

		private void SetFileNames()
		{
			parentDirectory = Path.GetDirectoryName(originalFileName);
			originalFileNameTextBox.Text = Path.GetFileName(originalFileName);
			// The suggested name for the new file is what IOUtils.GetFreeFileName returns for the
			// full original path, reduced to its file name part.
			newFileNameTextBox.Text = Path.GetFileName(GarreTix.Common.Utils.IOUtils.GetFreeFileName(originalFileName));
			// Puts the existing file's name in place of the "<?>" placeholder in the current
			// caption.
			Text = Text.Replace("<?>", originalFileNameTextBox.Text);
		}

		public override string LocalizedFormName
		{
			get { return "ExistingFileChoice"; }
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// okButton's DialogResult is OK, so the dialog would close on click; resetting it to
			// None keeps the dialog open when Validate reports failure.
			if (!Validate())
			{
				DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}

			// The three radio buttons share one group box and overwrite starts checked; if none
			// matched, ResultHandlingType would keep its default, Overwrite.
			if (overwriteExistingRadioButton.Checked)
				ResultHandlingType = BatchExporter.ExistingFileHandlingType.Overwrite;
			else
				if (skipRadioButton.Checked)
				ResultHandlingType = BatchExporter.ExistingFileHandlingType.Skip;
			else
					if (keepBothFilesRadioButton.Checked) ResultHandlingType = BatchExporter.ExistingFileHandlingType.Preserve;
				// Runs after the whole if/else chain, whatever option was chosen, despite its
				// indentation.
				RememberChoice = doThisForAllNextConflictsCheckBox.Checked;
			// Both paths are set for every option. With the boxes unchanged, they are the original
			// folder plus the suggested and original names.
			NewFileName = Path.Combine(parentDirectory, newFileNameTextBox.Text);
			ChangedOriginalName = Path.Combine(parentDirectory, originalFileNameTextBox.Text);
		}

		/// <summary>
		/// Closing is done by the button's DialogResult of Cancel, so the result properties keep
		/// their defaults.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
		}

		private void preserveBothFilesRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// The name boxes are editable only under keep-both. The handler runs on both check and
			// uncheck, so it also hides them again.
			originalFileNameTextBox.Visible = keepBothFilesRadioButton.Checked;
			newFileNameTextBox.Visible = keepBothFilesRadioButton.Checked;
		}

		private void originalFileNameTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The old error is cleared first so a corrected value loses its message. If both
			// checks fail, the second message replaces the first.
			errorProvider.SetError(originalFileNameTextBox, null);
			string value = originalFileNameTextBox.Text.Trim();
			if (value.IndexOfAny(Path.GetInvalidPathChars()) != -1)
			{
				errorProvider.SetError(originalFileNameTextBox, "Invalid file name.");
				// Negative padding draws the error icon inside the right edge of the text box.
				errorProvider.SetIconPadding(originalFileNameTextBox, -20);
			}
			if (value.ToLower() != originalFileName.ToLower()
				&& File.Exists(originalFileNameTextBox.Text))
			{
				errorProvider.SetError(originalFileNameTextBox, "File already exists.");
				errorProvider.SetIconPadding(originalFileNameTextBox, -20);
			}
		}

		private void newFileNameTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			errorProvider.SetError(newFileNameTextBox, null);
			if (newFileNameTextBox.Text.Trim().IndexOfAny(Path.GetInvalidPathChars()) != -1)
			{
				errorProvider.SetError(newFileNameTextBox, "Invalid file name.");
				errorProvider.SetIconPadding(newFileNameTextBox, -20);
			}
			// && binds tighter than ||. The name is flagged when the file exists, or when the
			// original is being renamed and the new name would take the original's old path.
			// Example: original C:\d\a.png renamed to b.png, new name a.png; the combined path
			// equals the original, so an error is shown.
			if (File.Exists(newFileNameTextBox.Text)
				|| originalFileNameTextBox.Text.ToLower() != originalFileName.ToLower()
				&& originalFileName.ToLower() == Path.Combine(parentDirectory, newFileNameTextBox.Text).ToLower())
			{
				errorProvider.SetError(newFileNameTextBox, "File already exists.");
				errorProvider.SetIconPadding(newFileNameTextBox, -20);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Both preview images are released only on an explicit dispose. The existing preview
			// is the Bitmap copy made in SetPreviewImages, so the form owns it.
			if (disposing && (components != null))
			{
				components.Dispose();
				if (newPreview != null)
				{
					newPreview.Dispose();
				}
				if(existingPreviewPictureBox.BackgroundImage != null)
				{
					existingPreviewPictureBox.BackgroundImage.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.existingPreviewPictureBox = new System.Windows.Forms.PictureBox();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.originalGroupBox = new System.Windows.Forms.GroupBox();
			this.originalFileNameTextBox = new System.Windows.Forms.TextBox();
			this.newGroupBox = new System.Windows.Forms.GroupBox();
			this.newFileNameTextBox = new System.Windows.Forms.TextBox();
			this.newPreviewPictureBox = new System.Windows.Forms.PictureBox();
			this.keepBothFilesRadioButton = new System.Windows.Forms.RadioButton();
			this.skipRadioButton = new System.Windows.Forms.RadioButton();
			this.overwriteExistingRadioButton = new System.Windows.Forms.RadioButton();
			this.optionsGroupBox = new System.Windows.Forms.GroupBox();
			this.doThisForAllNextConflictsCheckBox = new System.Windows.Forms.CheckBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.existingPreviewPictureBox)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.originalGroupBox.SuspendLayout();
			this.newGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.newPreviewPictureBox)).BeginInit();
			this.optionsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(335, 285);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "%%Buttons.OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(416, 285);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// existingPreviewPictureBox
			// 
			this.existingPreviewPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.existingPreviewPictureBox.BackColor = System.Drawing.Color.White;
			this.existingPreviewPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.existingPreviewPictureBox.Location = new System.Drawing.Point(7, 19);
			this.existingPreviewPictureBox.Name = "existingPreviewPictureBox";
			this.existingPreviewPictureBox.Size = new System.Drawing.Size(226, 143);
			this.existingPreviewPictureBox.TabIndex = 12;
			this.existingPreviewPictureBox.TabStop = false;
			// 
			// splitContainer
			// 
			this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer.IsSplitterFixed = true;
			this.splitContainer.Location = new System.Drawing.Point(12, 12);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.originalGroupBox);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.newGroupBox);
			this.splitContainer.Size = new System.Drawing.Size(479, 168);
			this.splitContainer.SplitterDistance = 239;
			this.splitContainer.TabIndex = 13;
			// 
			// originalGroupBox
			// 
			this.originalGroupBox.Controls.Add(this.originalFileNameTextBox);
			this.originalGroupBox.Controls.Add(this.existingPreviewPictureBox);
			this.originalGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.originalGroupBox.Location = new System.Drawing.Point(0, 0);
			this.originalGroupBox.Name = "originalGroupBox";
			this.originalGroupBox.Size = new System.Drawing.Size(239, 168);
			this.originalGroupBox.TabIndex = 0;
			this.originalGroupBox.TabStop = false;
			this.originalGroupBox.Text = "##Original";
			// 
			// originalFileNameTextBox
			// 
			this.originalFileNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.originalFileNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.originalFileNameTextBox.Location = new System.Drawing.Point(7, 142);
			this.originalFileNameTextBox.Name = "originalFileNameTextBox";
			this.originalFileNameTextBox.Size = new System.Drawing.Size(226, 20);
			this.originalFileNameTextBox.TabIndex = 0;
			this.originalFileNameTextBox.Visible = false;
			this.originalFileNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.originalFileNameTextBox_Validating);
			// 
			// newGroupBox
			// 
			this.newGroupBox.Controls.Add(this.newFileNameTextBox);
			this.newGroupBox.Controls.Add(this.newPreviewPictureBox);
			this.newGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.newGroupBox.Location = new System.Drawing.Point(0, 0);
			this.newGroupBox.Name = "newGroupBox";
			this.newGroupBox.Size = new System.Drawing.Size(236, 168);
			this.newGroupBox.TabIndex = 0;
			this.newGroupBox.TabStop = false;
			this.newGroupBox.Text = "##New";
			// 
			// newFileNameTextBox
			// 
			this.newFileNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.newFileNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.newFileNameTextBox.Location = new System.Drawing.Point(6, 142);
			this.newFileNameTextBox.Name = "newFileNameTextBox";
			this.newFileNameTextBox.Size = new System.Drawing.Size(226, 20);
			this.newFileNameTextBox.TabIndex = 0;
			this.newFileNameTextBox.Visible = false;
			this.newFileNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.newFileNameTextBox_Validating);
			// 
			// newPreviewPictureBox
			// 
			this.newPreviewPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.newPreviewPictureBox.BackColor = System.Drawing.Color.White;
			this.newPreviewPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.newPreviewPictureBox.Location = new System.Drawing.Point(6, 19);
			this.newPreviewPictureBox.Name = "newPreviewPictureBox";
			this.newPreviewPictureBox.Size = new System.Drawing.Size(224, 143);
			this.newPreviewPictureBox.TabIndex = 12;
			this.newPreviewPictureBox.TabStop = false;
			// 
			// keepBothFilesRadioButton
			// 
			this.keepBothFilesRadioButton.AutoSize = true;
			this.keepBothFilesRadioButton.Location = new System.Drawing.Point(7, 65);
			this.keepBothFilesRadioButton.Name = "keepBothFilesRadioButton";
			this.keepBothFilesRadioButton.Size = new System.Drawing.Size(107, 17);
			this.keepBothFilesRadioButton.TabIndex = 2;
			this.keepBothFilesRadioButton.Text = "##KeepBothFiles";
			this.keepBothFilesRadioButton.UseVisualStyleBackColor = true;
			this.keepBothFilesRadioButton.CheckedChanged += new System.EventHandler(this.preserveBothFilesRadioButton_CheckedChanged);
			// 
			// skipRadioButton
			// 
			this.skipRadioButton.AutoSize = true;
			this.skipRadioButton.Location = new System.Drawing.Point(7, 42);
			this.skipRadioButton.Name = "skipRadioButton";
			this.skipRadioButton.Size = new System.Drawing.Size(60, 17);
			this.skipRadioButton.TabIndex = 1;
			this.skipRadioButton.Text = "##Skip";
			this.skipRadioButton.UseVisualStyleBackColor = true;
			// 
			// overwriteExistingRadioButton
			// 
			this.overwriteExistingRadioButton.AutoSize = true;
			this.overwriteExistingRadioButton.Checked = true;
			this.overwriteExistingRadioButton.Location = new System.Drawing.Point(7, 19);
			this.overwriteExistingRadioButton.Name = "overwriteExistingRadioButton";
			this.overwriteExistingRadioButton.Size = new System.Drawing.Size(120, 17);
			this.overwriteExistingRadioButton.TabIndex = 0;
			this.overwriteExistingRadioButton.TabStop = true;
			this.overwriteExistingRadioButton.Text = "##OverwriteExisting";
			this.overwriteExistingRadioButton.UseVisualStyleBackColor = true;
			// 
			// optionsGroupBox
			// 
			this.optionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.optionsGroupBox.Controls.Add(this.keepBothFilesRadioButton);
			this.optionsGroupBox.Controls.Add(this.overwriteExistingRadioButton);
			this.optionsGroupBox.Controls.Add(this.skipRadioButton);
			this.optionsGroupBox.Location = new System.Drawing.Point(12, 186);
			this.optionsGroupBox.Name = "optionsGroupBox";
			this.optionsGroupBox.Size = new System.Drawing.Size(473, 93);
			this.optionsGroupBox.TabIndex = 0;
			this.optionsGroupBox.TabStop = false;
			this.optionsGroupBox.Text = "##Options";
			// 
			// doThisForAllNextConflictsCheckBox
			// 
			this.doThisForAllNextConflictsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.doThisForAllNextConflictsCheckBox.AutoSize = true;
			this.doThisForAllNextConflictsCheckBox.Location = new System.Drawing.Point(12, 289);
			this.doThisForAllNextConflictsCheckBox.Name = "doThisForAllNextConflictsCheckBox";
			this.doThisForAllNextConflictsCheckBox.Size = new System.Drawing.Size(162, 17);
			this.doThisForAllNextConflictsCheckBox.TabIndex = 1;
			this.doThisForAllNextConflictsCheckBox.Text = "##DoThisForAllNextConflicts";
			this.doThisForAllNextConflictsCheckBox.UseVisualStyleBackColor = true;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// ExistingFileChoiceForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(503, 320);
			this.Controls.Add(this.doThisForAllNextConflictsCheckBox);
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.optionsGroupBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExistingFileChoiceForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ExistingFileChoiceForm";
			((System.ComponentModel.ISupportInitialize)(this.existingPreviewPictureBox)).EndInit();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.originalGroupBox.ResumeLayout(false);
			this.originalGroupBox.PerformLayout();
			this.newGroupBox.ResumeLayout(false);
			this.newGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.newPreviewPictureBox)).EndInit();
			this.optionsGroupBox.ResumeLayout(false);
			this.optionsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.PictureBox existingPreviewPictureBox;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.PictureBox newPreviewPictureBox;
		private System.Windows.Forms.GroupBox originalGroupBox;
		private System.Windows.Forms.TextBox originalFileNameTextBox;
		private System.Windows.Forms.GroupBox newGroupBox;
		private System.Windows.Forms.TextBox newFileNameTextBox;
		private System.Windows.Forms.RadioButton keepBothFilesRadioButton;
		private System.Windows.Forms.RadioButton skipRadioButton;
		private System.Windows.Forms.RadioButton overwriteExistingRadioButton;
		private System.Windows.Forms.GroupBox optionsGroupBox;
		private System.Windows.Forms.CheckBox doThisForAllNextConflictsCheckBox;
		private System.Windows.Forms.ErrorProvider errorProvider;
	}
}
