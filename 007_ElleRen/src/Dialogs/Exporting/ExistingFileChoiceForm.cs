/*
 * Asks the user how to resolve an export conflict with a file that already exists, showing a
 * thumbnail of the diagram about to be exported next to a preview of the file on disk. The
 * constructor fills in the file names and previews. The OK handler turns the checked option, the
 * "remember" box and the two editable names into the public result properties. The caller reads
 * those properties after the dialog closes with OK. The name boxes are only shown, and only
 * matter, when the keep-both option is checked.
 */
using System.ComponentModel;
using System.Drawing;
using ElleRen.Core;

namespace ElleRen.Dialogs.Exporting;

public partial class ExistingFileChoiceForm : GarreTix.Controls.Base.DialogForm
{
	private string title;

	private GarreTixPath parentDirectory;
	private GarreTixPath originalFileName;

	private Image newPreview;

	/// <summary>
	/// Both are set only by the OK handler, combining the parent directory with the text typed in
	/// the matching box. They stay null if the dialog is cancelled.
	/// </summary>
	private GarreTixPath changedOriginalName;
	private GarreTixPath newFileName;

	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.Button cancelButton;

	private System.Windows.Forms.PictureBox existingPreviewPictureBox;
	private System.Windows.Forms.SplitContainer splitContainer;
	private System.Windows.Forms.PictureBox newPreviewPictureBox;
	private System.Windows.Forms.GroupBox originalGroupBox;
	private GarreTix.Controls.ThemedControls.ThemedTextBox originalFileNameTextBox;
	private System.Windows.Forms.GroupBox newGroupBox;
	private GarreTix.Controls.ThemedControls.ThemedTextBox newFileNameTextBox;
	private System.Windows.Forms.RadioButton keepBothFilesRadioButton;
	private System.Windows.Forms.RadioButton skipRadioButton;
	private System.Windows.Forms.RadioButton overwriteExistingRadioButton;
	private System.Windows.Forms.GroupBox optionsGroupBox;
	private System.Windows.Forms.CheckBox doThisForAllNextConflictsCheckBox;
	private System.Windows.Forms.ErrorProvider errorProvider;

	/// <summary>
	/// The starting value matches the overwrite radio button, which is the one checked at design
	/// time.
	/// </summary>
	private ElleRen.Core.Exporting.BatchExporter.ExistingFileHandlingType resultHandlingType = ElleRen.Core.Exporting.BatchExporter.ExistingFileHandlingType.OverwriteExisting;
	
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public ElleRen.Core.Exporting.BatchExporter.ExistingFileHandlingType ResultHandlingType
	{
		get { return resultHandlingType; }
		set { resultHandlingType = value; }
	}

	private bool rememberChoice = false;
	public bool RememberChoice { get { return rememberChoice; } }

	public GarreTixPath ChangedOriginalName { get { return changedOriginalName; } }
	public GarreTixPath NewFileName { get { return newFileName; } }

	private System.ComponentModel.IContainer components = null;

	public ExistingFileChoiceForm(GarreTixPath originalFileName, Core.Projecting.Diagram diagram)
	{
		InitializeComponent();

		this.originalFileName = originalFileName;

		SetFileNames();
		SetPreviewImages(diagram);
	}

	protected override void OnLoad(System.EventArgs e)
	{
		base.OnLoad(e);

		// Relies on ApplyLocalization having set title before the form loads; a null title would
		// throw here.
		Text = title.Replace("<?>", originalFileName.Name);
	}

	public override GarreTix.Localization.SpecializedLocalizer ApplyLocalization()
	{
		var localizer = base.ApplyLocalization();

		title = localizer.Get("Title", true);

		return localizer;
	}

	private void SetPreviewImages(ElleRen.Core.Projecting.Diagram diagram)
	{
		// The thumbnail is rendered at the picture box's current pixel size and the form's DPI. It
		// is kept in a field so Dispose can release it.
		newPreview = Core.Exporting.Images.BitmapDiagramExporter.GetThumbnail(diagram, new System.Drawing.Size(newPreviewPictureBox.Width, newPreviewPictureBox.Height), this.DeviceDpi);
		newPreviewPictureBox.BackgroundImage = newPreview;

		try
		{
			// Any failure to load the existing file is swallowed, leaving that preview as a plain
			// white box.
			var image = ElleRen.Core.ApplicationProfile.Default.LoadImage(originalFileName);

			// The loaded image is copied into a new Bitmap, so the source can be disposed straight
			// away while the picture box keeps the copy.
			existingPreviewPictureBox.BackgroundImage = new System.Drawing.Bitmap(image);
			
			image.Dispose();
		}
		catch
		{ }
	}

	private void SetFileNames()
	{
		parentDirectory = GarreTixPath.GetDirectory(originalFileName);

		originalFileNameTextBox.Text = GarreTixPath.GetFileName(originalFileName);
		// The new name is proposed by GetFreeFileName for the same path, so keep-both starts with
		// a name that differs from the original.
		newFileNameTextBox.Text = GarreTixPath.GetFileName(ElleRen.Core.ApplicationProfile.Default.GetFreeFileName(originalFileName));

		Text = Text.Replace("<?>", originalFileNameTextBox.Text);
	}

	public override string LocalizedFormName => "ExistingFileChoice";

	private void okButton_Click(object sender, System.EventArgs e)
	{
		// The OK button's DialogResult closes the dialog by default; resetting it to None keeps
		// the dialog open when validation fails.
		if(!Validate())
		{
			DialogResult = System.Windows.Forms.DialogResult.None;
			return;
		}

		// If no radio button is checked, resultHandlingType keeps its previous value.
		if(overwriteExistingRadioButton.Checked)
			resultHandlingType = ElleRen.Core.Exporting.BatchExporter.ExistingFileHandlingType.OverwriteExisting;
		else if(skipRadioButton.Checked)
			resultHandlingType = ElleRen.Core.Exporting.BatchExporter.ExistingFileHandlingType.Skip;
		else if(keepBothFilesRadioButton.Checked)
			resultHandlingType = ElleRen.Core.Exporting.BatchExporter.ExistingFileHandlingType.PreserveBothFiles;

		rememberChoice = doThisForAllNextConflictsCheckBox.Checked;

		// Both paths are built even when overwrite or skip is chosen; the boxes then still hold
		// the default names set in SetFileNames.
		newFileName = GarreTixPath.Combine(parentDirectory, newFileNameTextBox.Text);
		changedOriginalName = GarreTixPath.Combine(parentDirectory, originalFileNameTextBox.Text);
	}

	private void cancelButton_Click(object sender, System.EventArgs e)
	{

	}

	private void preserveBothFilesRadioButton_CheckedChanged(object sender, System.EventArgs e)
	{
		// CheckedChanged fires on both check and uncheck, so the name boxes appear only while
		// keep-both is selected.
		originalFileNameTextBox.Visible = keepBothFilesRadioButton.Checked;
		newFileNameTextBox.Visible = keepBothFilesRadioButton.Checked;
	}

	private void originalFileNameTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Clears any earlier message first, so a corrected name does not keep a stale error icon.
		errorProvider.SetError(originalFileNameTextBox, null);

		var name = originalFileNameTextBox.Text.Trim();

		if(!(name.IndexOfAny(System.IO.Path.GetInvalidPathChars()) == -1))
		{
			errorProvider.SetError(originalFileNameTextBox, "Invalid file name.");
			// The negative padding draws the error icon inside the text box's right edge.
			errorProvider.SetIconPadding(originalFileNameTextBox, -20);
		}

		if(ElleRen.Core.GarreTixPath.Parse(name) != originalFileName && ElleRen.Core.ApplicationProfile.Default.FileExists(ElleRen.Core.GarreTixPath.Parse(originalFileNameTextBox.Text)))
		{
			errorProvider.SetError(originalFileNameTextBox, "File already exists.");
			errorProvider.SetIconPadding(originalFileNameTextBox, -20);
		}
	}

	private void newFileNameTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
	{
		errorProvider.SetError(newFileNameTextBox, null);

		var name = newFileNameTextBox.Text.Trim();

		if(!(name.IndexOfAny(System.IO.Path.GetInvalidPathChars()) == -1))
		{
			errorProvider.SetError(newFileNameTextBox, "Invalid file name.");
			errorProvider.SetIconPadding(newFileNameTextBox, -20);
		}

		if(ElleRen.Core.ApplicationProfile.Default.FileExists(ElleRen.Core.GarreTixPath.Parse(newFileNameTextBox.Text)) ||
			(!(ElleRen.Core.GarreTixPath.Parse(originalFileNameTextBox.Text) != originalFileName) ||
			!(originalFileName == GarreTixPath.Combine(parentDirectory, newFileNameTextBox.Text))))
		{
			errorProvider.SetError(newFileNameTextBox, "File already exists.");
			errorProvider.SetIconPadding(newFileNameTextBox, -20);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing && (components != null))
		{
			components.Dispose();

			// newPreview is the thumbnail from SetPreviewImages. The existing preview is the
			// Bitmap copy made there, so the form owns both and releases them.
			if(newPreview != null)
				newPreview.Dispose();

			if(existingPreviewPictureBox.BackgroundImage != null)
				existingPreviewPictureBox.BackgroundImage.Dispose();
		}

		base.Dispose(disposing);
	}
}
