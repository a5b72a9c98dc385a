/*
 * Plain holder for printer details read from WMI, with a display text that appends the location in
 * parentheses only when one is set.
 */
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
            {
                return Name;
            }

            return Name + " (" + Location + ")";
        }
    }
}
