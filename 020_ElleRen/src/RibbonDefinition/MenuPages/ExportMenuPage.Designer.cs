namespace ElleRen.RibbonDefinition.MenuPages {
  partial class ExportMenuPage {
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.panel = new System.Windows.Forms.Panel();
      this.exportMenu = new GarreTix.Ribbon.RibbonControl.RibbonPageMenu();
      this.panel.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel
      // 
      this.panel.Controls.Add(this.exportMenu);
      this.panel.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel.Location = new System.Drawing.Point(0, 0);
      this.panel.Name = "panel";
      this.panel.Size = new System.Drawing.Size(200, 517);
      this.panel.TabIndex = 1;
      // 
      // exportMenu
      // 
      this.exportMenu.BackColor = System.Drawing.Color.WhiteSmoke;
      this.exportMenu.Dock = System.Windows.Forms.DockStyle.Fill;
      this.exportMenu.HoverItem = null;
      this.exportMenu.ItemOffset = 5;
      this.exportMenu.ItemPadding = 10;
      this.exportMenu.Location = new System.Drawing.Point(0, 0);
      this.exportMenu.Name = "exportMenu";
      this.exportMenu.Owner = null;
      this.exportMenu.SelectedItem = null;
      this.exportMenu.Size = new System.Drawing.Size(200, 517);
      this.exportMenu.TabIndex = 0;
      // 
      // ExportMenuPage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.panel);
      this.Name = "ExportMenuPage";
      this.Size = new System.Drawing.Size(640, 517);
      this.panel.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Panel panel;
    private GarreTix.Ribbon.RibbonControl.RibbonPageMenu exportMenu;
  }
}
