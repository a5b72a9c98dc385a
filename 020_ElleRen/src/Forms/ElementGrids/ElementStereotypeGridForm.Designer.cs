namespace ElleRen.Forms.ElementGrids {
	partial class ElementStereotypeGridForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementStereotypeGridForm));
			this.elementStereotypeGrid = new global::ElleRen.Forms.ElementGrids.ElementStereotypeGrid();
			this.SuspendLayout();
			// 
			// elementStereotypeGrid
			// 
			this.elementStereotypeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.elementStereotypeGrid.Location = new System.Drawing.Point(0, 0);
			this.elementStereotypeGrid.Name = "elementStereotypeGrid";
			this.elementStereotypeGrid.Size = new System.Drawing.Size(511, 387);
			this.elementStereotypeGrid.TabIndex = 0;
			// 
			// ElementStereotypeGridForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(511, 387);
			this.Controls.Add(this.elementStereotypeGrid);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ElementStereotypeGridForm";
			this.Text = "ElementStereotypeGridForm";
			this.ResumeLayout(false);

		}
		#endregion

		private ElementStereotypeGrid elementStereotypeGrid;
	}
}
