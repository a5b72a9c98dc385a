using ElleRen.Controls.DiagramMenu;

namespace ElleRen.Dialogs.Properties
{
	partial class AssociatedDiagramsControl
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            addButton = new System.Windows.Forms.Button();
            removeButton = new System.Windows.Forms.Button();
            diagramTable = new DiagramTable();
            SuspendLayout();
            // 
            // addButton
            // 
            addButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            addButton.Location = new System.Drawing.Point(418, 3);
            addButton.Name = "addButton";
            addButton.Size = new System.Drawing.Size(75, 23);
            addButton.TabIndex = 1;
            addButton.Text = "##Add";
            addButton.UseVisualStyleBackColor = true;
            addButton.Click += addButton_Click;
            // 
            // removeButton
            // 
            removeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            removeButton.Location = new System.Drawing.Point(418, 32);
            removeButton.Name = "removeButton";
            removeButton.Size = new System.Drawing.Size(75, 23);
            removeButton.TabIndex = 2;
            removeButton.Text = "##Remove";
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += removeButton_Click;
            // 
            // diagramTable
            // 
            diagramTable.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            diagramTable.BackColor = System.Drawing.SystemColors.Window;
            diagramTable.BasicThumbSize = new System.Drawing.Size(200, 150);
            diagramTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            diagramTable.Location = new System.Drawing.Point(3, 3);
            diagramTable.Name = "diagramTable";
            diagramTable.Size = new System.Drawing.Size(409, 471);
            diagramTable.TabIndex = 0;
            // 
            // AssociatedDiagramsControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(removeButton);
            Controls.Add(addButton);
            Controls.Add(diagramTable);
            Name = "AssociatedDiagramsControl";
            Size = new System.Drawing.Size(496, 477);
            ResumeLayout(false);
        }

		#endregion

		private DiagramTable diagramTable;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button removeButton;
	}
}
