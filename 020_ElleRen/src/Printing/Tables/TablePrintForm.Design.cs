namespace ElleRen.Printing.Tables
{
    partial class TablePrintForm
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
            // Components are released only on explicit disposal, not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tablePrintControl = new ElleRen.Dialogs.Print.TablePrintControl();
            this.SuspendLayout();
            // 
            // tablePrintControl
            // 
            this.tablePrintControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePrintControl.Location = new System.Drawing.Point(0, 0);
            this.tablePrintControl.Name = "tablePrintControl";
            this.tablePrintControl.Owner = null;
            this.tablePrintControl.Size = new System.Drawing.Size(814, 529);
            this.tablePrintControl.TabIndex = 0;
            // 
            // TablePrintForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(814, 529);
            this.Controls.Add(this.tablePrintControl);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "TablePrintForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TablePrintForm";
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Docked to fill the form. AutoScaleMode is None, so the 814 by 529 size is not rescaled
        /// for system fonts.
        /// </summary>
        private ElleRen.Dialogs.Print.TablePrintControl tablePrintControl;
    }
}
