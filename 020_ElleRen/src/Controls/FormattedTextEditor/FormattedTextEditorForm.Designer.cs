namespace ElleRen.Controls.FormattedTextEditor
{
	partial class FormattedTextEditorForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.formattedTextEditor = new global::ElleRen.Controls.FormattedTextEditor.FormattedTextEditor();
			this.SuspendLayout();
			// 
			// formattedTextEditor
			// 
			this.formattedTextEditor.ActiveElement = null;
			this.formattedTextEditor.AllowOpenInWindow = false;
			this.formattedTextEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.formattedTextEditor.Location = new System.Drawing.Point(0, 0);
			this.formattedTextEditor.Name = "formattedTextEditor";
			this.formattedTextEditor.Project = null;
			this.formattedTextEditor.Size = new System.Drawing.Size(584, 312);
			this.formattedTextEditor.TabIndex = 0;
			// 
			// FormattedTextEditorForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(584, 312);
			this.Controls.Add(this.formattedTextEditor);
			this.Location = new System.Drawing.Point(0, 0);
			this.MinimizeBox = false;
			this.Name = "FormattedTextEditorForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}

		private FormattedTextEditor formattedTextEditor;

		#endregion
	}
}
