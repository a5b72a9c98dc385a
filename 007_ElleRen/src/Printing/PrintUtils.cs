using System;
using System.Collections.Generic;
using System.Drawing.Printing;

using System.Management;
using ElleRen.Properties;

namespace ElleRen.Printing
{
    public static class PrintUtils
    {
        /// <summary>
        /// Paper sizes of the default printer, copied into a list.
        /// </summary>
        public static List<PaperSize> GetPaperSizes()
        {
            List<PaperSize> sizes = new List<PaperSize>();

            PrinterSettings settings = new PrinterSettings();

            foreach (PaperSize ps in settings.PaperSizes)
            {
                sizes.Add(ps);
            }

            return sizes;
        }

        /// <summary>
        /// A saved paper size takes priority over the printer's default, and any failure falls back
        /// to a fixed custom size.
        /// </summary>
        public static PaperSize GetDefaultPaperSize()
        {
            try
            {
                // The saved size has no name, only its dimensions and its kind.
                if (!Settings.Default.PrintPaperSize.IsEmpty)
                    return new PaperSize("", Settings.Default.PrintPaperSize.Width, Settings.Default.PrintPaperSize.Height)
                    {
                        RawKind = (int)Settings.Default.PrintPaperSizeKind
                    };
                PrinterSettings settings = new PrinterSettings();

                // When the default printer is not valid, the first installed printer is used; if
                // none is installed the index throws and the catch returns the fallback.
                if (!settings.IsValid)
                {
                    settings.PrinterName = PrinterSettings.InstalledPrinters[0];
                }

                return settings.DefaultPageSettings.PaperSize;
            }
            catch
            {
                // The fixed size used when no printer or setting can provide one.
                return new PaperSize("Custom", 900, 500);
            }
        }

        /// <summary>
        /// The whole paper of the page settings, turned as they set it, in hundredths of an inch:
        /// the page that the margins are taken off (under Mono PageSettings.Bounds has them off).
        /// </summary>
        public static Rectangle GetPaperBounds(PageSettings pageSettings)
        {
            PaperSize paper = pageSettings.PaperSize;
            return pageSettings.Landscape ? new Rectangle(0, 0, paper.Height, paper.Width) : new Rectangle(0, 0, paper.Width, paper.Height);
        }

        /// <summary>
        /// The renderer's page at the index, drawn on a bitmap of the page, as on the printer's page:
        /// Mono's GDI+ plays back no recorded metafile (GetClippedMetafile). The scale gives the picture more
        /// dots for each hundredth of an inch.
        /// </summary>
        public static Bitmap DrawPage(IPrintRenderer renderer, int index, float scale = 1f)
        {
            renderer.SetPage(index);
            // a table keeps no page of its own: its pages are all of its settings' paper
            Rectangle bounds = renderer.CurrentPageSettings.PageBounds.IsEmpty ? renderer.DefaultSettings.PageBounds : renderer.CurrentPageSettings.PageBounds;
            Bitmap page = new Bitmap(Math.Max(1, (int)(bounds.Width * scale)), Math.Max(1, (int)(bounds.Height * scale)));
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                g.ScaleTransform(scale, scale);
                renderer.PrintPage(g, true);
            }
            return page;
        }

        /// <summary>
        /// Makes one WMI query for each installed printer name.
        /// </summary>
        public static List<Printer> GetInstalledPrinters()
        {
            List<Printer> printers = new List<Printer>();

            foreach (String p in PrinterSettings.InstalledPrinters)
            {
                printers.Add(GetPrinter(p));
            }

            return printers;
        }

        public static Printer GetPrinter(string printerName)
        {
            Printer printer = new Printer();
            // Backslashes and single quotes are escaped so the name can sit inside the quoted WQL
            // string literal.
            string escapedName = (printerName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
            // The pattern has a leading wildcard, so it matches names that end with the given
            // text. If several printers match, later objects overwrite earlier values.
            string Win32queryString = string.Format("SELECT * from Win32_Printer WHERE Name LIKE '%{0}'", escapedName);
            ManagementObjectSearcher searcher =
                new ManagementObjectSearcher(Win32queryString);
            ManagementObjectCollection coll = searcher.Get();
            foreach (ManagementObject printerObj in coll)
            {
                foreach (PropertyData propData in printerObj.Properties)
                {
                    // Null WMI values are skipped, which leaves the matching property null.
                    if (propData.Value != null)
                    {
                        if (propData.Name == "PrinterStatus")
                            printer.Status = propData.Value.ToString();
                        else if (propData.Name == "Comment")
                            printer.Comment = propData.Value.ToString();
                        else if (propData.Name == "Location")
                            printer.Location = propData.Value.ToString();
                        else if (propData.Name == "DriverName")
                            printer.DriverName = propData.Value.ToString();
                        else if (propData.Name == "PortName")
                            printer.PortName = propData.Value.ToString();
                        else if (propData.Name == "Name")
                            printer.Name = propData.Value.ToString();
                    }
                }
            }
            return printer;
        }
    }
}
