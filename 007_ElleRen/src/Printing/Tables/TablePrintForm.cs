/*
 * A dialog that fills its client area with a TablePrintControl. The grid constructor turns a grid
 * into a print table, gives it regular and bold fonts in the default document font and size, and
 * hands it to the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GarreTix.Controls.FastGrid;
using ElleRen.Dialogs.Print;
using GarreTix;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.Base;

namespace ElleRen.Printing.Tables
{
    public class TablePrintForm : DialogForm
    {
        public override string LocalizedFormName => "TablePrintForm";

        private TablePrintControl tablePrintControl;

        private IContainer components = null;

        public TablePrintForm()
        {
            InitializeComponent();
            this.InitializeScalingAndTheme();
            this.SetMinimumSize(470, 200);
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so tablePrintControl exists before its
        /// Table is set.
        /// </summary>
        public TablePrintForm(FastGrid grid) : this()
        {
            var converter = new GridToPrintDataTableConverter();
            var table = converter.Convert(grid);
            table.Font = new Font(FormattedText.DefaultDocumentFontName, FormattedText.DefaultDocumentFontSize, FontStyle.Regular);
            table.HeaderFont = new Font(FormattedText.DefaultDocumentFontName, FormattedText.DefaultDocumentFontSize, FontStyle.Bold);
            tablePrintControl.Table = table;
        }

        /// <summary>
        /// Disposes the components container only when it is not null, then lets the base form
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tablePrintControl = new TablePrintControl();
            this.SuspendLayout();
            // 
            // tablePrintControl
            // 
            this.tablePrintControl.Dock = DockStyle.Fill;
            this.tablePrintControl.Location = new Point(0, 0);
            this.tablePrintControl.Name = "tablePrintControl";
            this.tablePrintControl.Owner = null;
            this.tablePrintControl.Size = new Size(814, 529);
            this.tablePrintControl.TabIndex = 0;
            // 
            // TablePrintForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(814, 529);
            this.Controls.Add(this.tablePrintControl);
            this.Name = "TablePrintForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "TablePrintForm";
            this.ResumeLayout(false);
        }
    }
}
