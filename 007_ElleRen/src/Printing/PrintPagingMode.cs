namespace ElleRen.Printing;

/// <summary>
///  Should we use single page only. If so, will print the single "A4" definition to fit to the selected printer's
///  paper. Otherwise, we shall use multiple PAGES
///</summary>
public enum PrintPagingMode
{
    /// <summary>
    ///  Use multiple rows/columns with single page size defined by Printer's settings
    ///  or custom one, in case of PDF printer).
    ///  The preview shows page standing by size of Printer's settings
    ///  or custom one, in case of PDF printer) and allow change number of rows/columns.
    ///</summary>
    Auto,

    /// <summary>
    ///  Use only Printer's settings as a size (will be scaled to fit to printer size or A4,
    ///  in case of PDF printer.
    ///  The preview shows page standing by Printer's settings as a size (will be scaled to fit
    ///  to printer size or A4 (in case of PDF printer) and do not allow change number of rows/columns.
    ///</summary>
    SinglePage,

    /// <summary>
    ///  Use custom number of rows/columns with single page size defined by Printer's settings
    ///  or custom one, in case of PDF printer).
    ///  The preview shows page standing by size of Printer's settings
    ///  or custom one, in case of PDF printer) and allow change only number of rows/columns.
    ///</summary>
    CustomMultiplePages
}
