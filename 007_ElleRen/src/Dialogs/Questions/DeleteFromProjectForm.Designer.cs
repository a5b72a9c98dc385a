using GarreTix.Controls.FastTree;

namespace ElleRen.Dialogs.Questions
{
	partial class DeleteFromProjectForm
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
            yesButton = new System.Windows.Forms.Button();
            noButton = new System.Windows.Forms.Button();
            deleteQuestionLabel = new System.Windows.Forms.Label();
            deletingItemsTree = new FastTree();
            SuspendLayout();
            // 
            // yesButton
            // 
            yesButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            yesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            yesButton.Location = new System.Drawing.Point(301, 193);
            yesButton.Name = "yesButton";
            yesButton.Size = new System.Drawing.Size(75, 23);
            yesButton.TabIndex = 1;
            yesButton.Text = "%%Buttons.Yes";
            yesButton.UseVisualStyleBackColor = true;
            // 
            // noButton
            // 
            noButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            noButton.DialogResult = System.Windows.Forms.DialogResult.No;
            noButton.Location = new System.Drawing.Point(382, 193);
            noButton.Name = "noButton";
            noButton.Size = new System.Drawing.Size(75, 23);
            noButton.TabIndex = 2;
            noButton.Text = "%%Buttons.No";
            noButton.UseVisualStyleBackColor = true;
            // 
            // deleteQuestionLabel
            // 
            deleteQuestionLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            deleteQuestionLabel.Location = new System.Drawing.Point(12, 9);
            deleteQuestionLabel.Name = "deleteQuestionLabel";
            deleteQuestionLabel.Size = new System.Drawing.Size(445, 57);
            deleteQuestionLabel.TabIndex = 9;
            deleteQuestionLabel.Text = "##DeleteQuestion";
            // 
            // deletingItemsTree
            // 
            deletingItemsTree.AllowDragNode = true;
            deletingItemsTree.AllowDrop = true;
            deletingItemsTree.AllowRename = false;
            deletingItemsTree.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            deletingItemsTree.BackColor = System.Drawing.SystemColors.Window;
            deletingItemsTree.DefaultNodeIcon = null;
            deletingItemsTree.ForeColor = System.Drawing.SystemColors.WindowText;
            deletingItemsTree.ImageList = null;
            deletingItemsTree.ItemHeight = 20;
            deletingItemsTree.LevelOffset = 20;
            deletingItemsTree.Location = new System.Drawing.Point(12, 69);
            deletingItemsTree.Name = "deletingItemsTree";
            deletingItemsTree.SelectedNode = null;
            deletingItemsTree.ShowCheckboxes = false;
            deletingItemsTree.Size = new System.Drawing.Size(445, 118);
            deletingItemsTree.TabIndex = 10;
            // 
            // DeleteFromProjectForm
            // 
            AcceptButton = yesButton;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = noButton;
            ClientSize = new System.Drawing.Size(469, 228);
            Controls.Add(deleteQuestionLabel);
            Controls.Add(yesButton);
            Controls.Add(noButton);
            Controls.Add(deletingItemsTree);
            Location = new System.Drawing.Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DeleteFromProjectForm";
            ShowIcon = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "DeleteFromProjectForm";
            ResumeLayout(false);
        }

		#endregion

		private System.Windows.Forms.Button yesButton;
		private System.Windows.Forms.Button noButton;
		private System.Windows.Forms.Label deleteQuestionLabel;
		private FastTree deletingItemsTree;
	}
}
