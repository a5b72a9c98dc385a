using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Forms.Aliases;

	partial class ElementAliasesForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementAliasesForm));
			elementAliasesGrid=new ElementAliasesGrid();
			SuspendLayout();
			// 
			// elementAliasesGrid
			// 
			elementAliasesGrid.Dock = DockStyle.Fill;
			elementAliasesGrid.Location = new System.Drawing.Point(0, 0);
			elementAliasesGrid.Name = "elementAliasesGrid";
			elementAliasesGrid.Size = new System.Drawing.Size(511, 387);
			elementAliasesGrid.TabIndex = 0;
			// 
			// ElementAliasesForm
			// 
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new System.Drawing.Size(511, 387);
			Controls.Add(elementAliasesGrid);
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			Name = "ElementTaggedValueGridForm";
			Text = "ElementTaggedValueGridForm";
			ResumeLayout(false);

		}

        private ElementAliasesGrid elementAliasesGrid;

        #endregion
	}
