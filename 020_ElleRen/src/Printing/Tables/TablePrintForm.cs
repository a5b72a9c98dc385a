/*
 * Dialog that shows a FastGrid through a table print control. The grid constructor converts the
 * grid to a PrintDataTable, gives it regular and bold fonts, and then hands it to the control.
 */
using GarreTix.Controls.FastGrid;
using ElleRen.Printing.Tables;
using System;
using System.Text;
using System.Windows.Forms;

namespace ElleRen.Printing.Tables
{
    public partial class TablePrintForm : GarreTix.Controls.Base.DialogForm
    {
        /// <summary>
        /// Fixed key for this form's localized name.
        /// </summary>
        public override string LocalizedFormName
        {
            get { return "TablePrintForm"; }
        }

        public TablePrintForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so tablePrintControl exists before
        /// Table is assigned.
        /// </summary>
        public TablePrintForm(FastGrid grid)
            : this()
        {
            GridToPrintDataTableConverter gtpdtc = new GridToPrintDataTableConverter();
            PrintDataTable table = gtpdtc.Convert(grid);

            // The converter leaves both fonts null. Body text uses the default document font in
            // regular style, and the header uses the same font and size in bold.
            table.Font = new System.Drawing.Font(GarreTix.Common.TextRendering.FormattedText.DefaultDocumentFontName, GarreTix.Common.TextRendering.FormattedText.DefaultDocumentFontSize, System.Drawing.FontStyle.Regular);
            table.HeaderFont = new System.Drawing.Font(GarreTix.Common.TextRendering.FormattedText.DefaultDocumentFontName, GarreTix.Common.TextRendering.FormattedText.DefaultDocumentFontSize, System.Drawing.FontStyle.Bold);

            tablePrintControl.Table = table;
        }
    }
}
