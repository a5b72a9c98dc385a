using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using SharpSvn;

namespace ElleRen.Svn {
	/// <summary>
	/// Asks which version of a file that an update left in conflict is kept: the merged file (with
	/// the conflict marks the user resolves), the user's own or the repository's.
	/// </summary>
	public class ConflictForm : DialogForm {
		private IContainer components;
		private Label questionLabel;
		private RadioButton mergedRadioButton;
		private RadioButton mineRadioButton;
		private RadioButton theirsRadioButton;
		private Button okButton;
		private Button cancelButton;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConflictForm"/> class for the conflict.
		/// </summary>
		public ConflictForm(SvnConflictEventArgs conflict) {
			this.InitializeComponent();
			this.questionLabel.Text = Path.GetFileName(conflict.Path);
		}

		/// <summary>
		/// The version that the user chose.
		/// </summary>
		public SvnAccept ConflictResolution {
			get {
				if (this.mineRadioButton.Checked)
					return SvnAccept.MineFull;
				if (this.theirsRadioButton.Checked)
					return SvnAccept.TheirsFull;
				return SvnAccept.Merged;
			}
		}

		/// <summary>
		/// When overridden in a derived class, gets the form name.
		/// </summary>
		public override string LocalizedFormName {
			get {
				return "SvnConflictForm";
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new Container();
			this.questionLabel = new Label { AutoSize = true, Location = new Point(12, 9), Name = "questionLabel" };
			this.mergedRadioButton = new RadioButton { AutoSize = true, Checked = true, Location = new Point(15, 35), Name = "mergedRadioButton", TabIndex = 0, Text = "##KeepMerged" };
			this.mineRadioButton = new RadioButton { AutoSize = true, Location = new Point(15, 58), Name = "mineRadioButton", TabIndex = 1, Text = "##KeepMine" };
			this.theirsRadioButton = new RadioButton { AutoSize = true, Location = new Point(15, 81), Name = "theirsRadioButton", TabIndex = 2, Text = "##KeepTheirs" };
			this.okButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.OK, Location = new Point(161, 112), Name = "okButton", Size = new Size(75, 23), TabIndex = 3, Text = "%%Buttons.OK" };
			this.cancelButton = new Button { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel, Location = new Point(242, 112), Name = "cancelButton", Size = new Size(75, 23), TabIndex = 4, Text = "%%Buttons.Cancel" };
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(329, 147);
			this.Controls.AddRange(new Control[] { this.questionLabel, this.mergedRadioButton, this.mineRadioButton, this.theirsRadioButton, this.okButton, this.cancelButton });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConflictForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "##Title";
		}
	}
}
