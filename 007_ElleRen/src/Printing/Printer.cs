/*
 * Carries, as strings, the fields that GetPrinter reads from a Win32_Printer object. ToString
 * gives the name alone, or the name followed by the location in parentheses when a location is
 * set.
 */
using GarreTix;
using System.Management;
using System.Drawing.Printing;

namespace ElleRen.Printing
{
    public class Printer
    {
        public string Status { get; set; }
        public string Comment { get; set; }
        public string Location { get; set; }
        public string DriverName { get; set; }
        public string PortName { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Location))
                return Name;
            else
                return Name + " (" + Location + ")";
        }
    }
}
