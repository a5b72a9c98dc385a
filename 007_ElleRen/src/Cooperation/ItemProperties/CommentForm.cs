/*
 * Dialog for writing a comment as formatted text, with OK and Cancel buttons that close it with
 * the matching DialogResult. Enter and Escape trigger those buttons through AcceptButton and
 * CancelButton.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using GarreTix.Common;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using ElleRen.Resources.Properties;
using ElleRen.Controls;
using ElleRen.Svg;
using GarreTix.Common.TextRendering;
using ElleRen.Controls.FormattedTextEditor;

namespace ElleRen.Cooperation.ItemProperties
{
	/// <summary>
	/// Represents the form used for adding and editing comments.
	/// </summary>
	public class CommentForm: DialogForm
	{
		private ElleRen.Controls.FormattedTextEditor.FormattedTextEditor documentationControl;
		private Button cancelButton;
		private Button okButton;
		private IContainer components = null;

		#region Public properties

		/// <summary>
		/// Gets or sets the comment.
		/// </summary>
		/// <value>The comment.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FormattedText Comment {
			// The text lives only in the editor, so this reads back whatever was typed, whichever
			// button closed the dialog; callers check the result before using it.
			get { return documentationControl.FormattedText; }
			set { documentationControl.FormattedText = value; }
		}

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="CommentForm"/> class.
		/// </summary>
		public CommentForm()
		{
			InitializeComponent();
		}

		#endregion

		#region Public properties

		public override string LocalizedFormName {
			get { return "CommentForm"; }
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.documentationControl = new ElleRen.Controls.FormattedTextEditor.FormattedTextEditor();
			this.cancelButton = new Button();
			this.okButton = new Button();
			this.SuspendLayout();
			// 
			// documentationControl
			// 
			this.documentationControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.documentationControl.Location = new Point(12, 12);
			this.documentationControl.Name = "documentationControl";
			this.documentationControl.Size = new Size(514, 276);
			this.documentationControl.TabIndex = 5;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(451, 294);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(370, 294);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.TabIndex = 6;
			this.okButton.Text = "%%Buttons.Ok";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// CommentForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(538, 329);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.documentationControl);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CommentForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "CommentForm";
			this.ResumeLayout(false);
		}
	}
}
