namespace ElleRen.ProjectManagement
{
	partial class ToDoControl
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
			this.toDoGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.mainToolStrip = new System.Windows.Forms.ToolStrip();
			this.addToDoToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.editToDoToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.deleteToDoToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mainToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// toDoGrid
			// 
			this.toDoGrid.BackColor = System.Drawing.SystemColors.Window;
			this.toDoGrid.CurrentColumnIndex = 0;
			this.toDoGrid.CurrentRowIndex = 1;
			this.toDoGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toDoGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnDoubleClick;
			this.toDoGrid.FixedColumns = 0;
			this.toDoGrid.FixedRows = 1;
			this.toDoGrid.Location = new System.Drawing.Point(0, 25);
			this.toDoGrid.Name = "toDoGrid";
			this.toDoGrid.OffsetX = 0;
			this.toDoGrid.OffsetY = 0;
			this.toDoGrid.Size = new System.Drawing.Size(361, 356);
			this.toDoGrid.TabIndex = 4;
			this.toDoGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.toDoGrid_CellEdited);
			// 
			// mainToolStrip
			// 
			this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.addToDoToolStripButton,
			this.editToDoToolStripButton,
			this.deleteToDoToolStripButton});
			this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
			this.mainToolStrip.Name = "mainToolStrip";
			this.mainToolStrip.Size = new System.Drawing.Size(361, 25);
			this.mainToolStrip.TabIndex = 5;
			// 
			// addToDoToolStripButton
			// 
			this.addToDoToolStripButton.Image = ElleRen.Properties.Resources.Add16;
			this.addToDoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addToDoToolStripButton.Name = "addToDoToolStripButton";
			this.addToDoToolStripButton.Size = new System.Drawing.Size(86, 22);
			this.addToDoToolStripButton.Text = "Add To-Do";
			this.addToDoToolStripButton.ToolTipText = "Add To-Do";
			this.addToDoToolStripButton.Click += new System.EventHandler(this.addToDoToolStripButton_Click);
			// 
			// editToDoToolStripButton
			// 
			this.editToDoToolStripButton.Image = ElleRen.Properties.Resources.Edit16;
			this.editToDoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.editToDoToolStripButton.Name = "editToDoToolStripButton";
			this.editToDoToolStripButton.Size = new System.Drawing.Size(84, 22);
			this.editToDoToolStripButton.Text = "Edit To-Do";
			this.editToDoToolStripButton.ToolTipText = "Edit To-Do";
			this.editToDoToolStripButton.Click += new System.EventHandler(this.editToDoToolStripButton_Click);
			// 
			// deleteToDoToolStripButton
			// 
			this.deleteToDoToolStripButton.Image = ElleRen.Properties.Resources.Remove16;
			this.deleteToDoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.deleteToDoToolStripButton.Name = "deleteToDoToolStripButton";
			this.deleteToDoToolStripButton.Size = new System.Drawing.Size(97, 22);
			this.deleteToDoToolStripButton.Text = "Delete To-Do";
			this.deleteToDoToolStripButton.Click += new System.EventHandler(this.deleteToDoToolStripButton_Click);
			// 
			// ToDoControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.toDoGrid);
			this.Controls.Add(this.mainToolStrip);
			this.Name = "ToDoControl";
			this.Size = new System.Drawing.Size(361, 381);
			this.Load += new System.EventHandler(this.ToDoControl_Load);
			this.mainToolStrip.ResumeLayout(false);
			this.mainToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private GarreTix.Controls.FastGrid.FastGrid toDoGrid;
		private System.Windows.Forms.ToolStrip mainToolStrip;
		private System.Windows.Forms.ToolStripButton addToDoToolStripButton;
		private System.Windows.Forms.ToolStripButton editToDoToolStripButton;
		private System.Windows.Forms.ToolStripButton deleteToDoToolStripButton;
	}
}
