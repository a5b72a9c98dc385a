/*
 * Wraps System.Drawing.Printing and WMI queries to list paper sizes, choose a default paper size
 * and describe installed printers. GetInstalledPrinters feeds each name from
 * PrinterSettings.InstalledPrinters into GetPrinter, which fills a Printer from the matching
 * Win32_Printer objects. GetDefaultPaperSize prefers the size saved in application settings and
 * falls back to the default printer.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Drawing.Printing;

namespace ElleRen.Printing
{
    public static class PrintUtils
    {
        /// <summary>
        /// A new PrinterSettings targets the default printer, so the list holds that printer's
        /// sizes, copied into a List so callers can change it.
        /// </summary>
        public static List<PaperSize> GetPaperSizes()
        {
            List<PaperSize> sizes = new List<PaperSize>();

            PrinterSettings pss = new PrinterSettings();

            foreach (PaperSize size in pss.PaperSizes)
            {
                sizes.Add(size);
            }

            return sizes;
        }

        /// <summary>
        /// A non-empty saved size wins. Otherwise the default printer's default paper size is used.
        /// Any exception in either path returns a fixed "Custom" size instead of throwing.
        /// </summary>
        public static PaperSize GetDefaultPaperSize()
        {
            try
            {
                if (!Properties.Settings.Default.PrintPaperSize.IsEmpty)
                {
                    // The saved entry carries no name, so the size is built with an empty name and
                    // its kind is restored through RawKind.
                    PaperSize ps = new PaperSize("", Properties.Settings.Default.PrintPaperSize.Width, Properties.Settings.Default.PrintPaperSize.Height);

                    ps.RawKind = (int)Properties.Settings.Default.PrintPaperSizeKind;
                    return ps;
                }

                PrinterSettings pss = new PrinterSettings();

                return pss.DefaultPageSettings.PaperSize;
            }
            catch
            {
                return new PaperSize("Custom", 900, 500);
            }
        }

        public static List<Printer> GetInstalledPrinters()
        {
            List<Printer> printers = new List<Printer>();

            foreach (string installedPrinter in PrinterSettings.InstalledPrinters)
            {
                printers.Add(GetPrinter(installedPrinter));
            }

            return printers;
        }

        public static Printer GetPrinter(string printerName)
        {
            Printer printer = new Printer();

            // Backslashes are doubled and single quotes escaped so the name fits inside the quoted
            // WQL literal. A null name becomes empty, which makes the pattern match every printer.
            string escapedName = (printerName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");

            // The leading % matches any name ending with the given text, so one call can return
            // several objects.
            var searcher = new ManagementObjectSearcher(string.Format("SELECT * from Win32_Printer WHERE Name LIKE '%{0}'", escapedName));

            // Each matching object overwrites the fields already set. The last match therefore
            // wins for every non-null property, and if nothing matches, every field stays null.
            foreach (var printerObj in searcher.Get())
            {
                foreach (var property in printerObj.Properties)
                {
                    if (property.Value != null)
                    {
                        if (property.Name == "PrinterStatus")
                        {
                            // The status is kept as the text of the raw WMI value, not as a
                            // readable label.
                            printer.Status = property.Value.ToString();
                        }
                        else if (property.Name == "Comment")
                        {
                            printer.Comment = property.Value.ToString();
                        }
                        else if (property.Name == "Location")
                        {
                            printer.Location = property.Value.ToString();
                        }
                        else if (property.Name == "DriverName")
                        {
                            printer.DriverName = property.Value.ToString();
                        }
                        else if (property.Name == "PortName")
                        {
                            printer.PortName = property.Value.ToString();
                        }
                        else if (property.Name == "Name")
                        {
                            printer.Name = property.Value.ToString();
                        }
                    }
                }
            }
            return printer;
        }
    }
}
