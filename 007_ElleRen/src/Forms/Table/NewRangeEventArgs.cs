/*
 * Carries the name typed into the formula bar's address box when it matches no named range of the
 * table.
 */
using System;

namespace ElleRen.Forms.Table
{
    public class NewRangeEventArgs : EventArgs
    {
        private string name;

        public string Name
        {
            get => name;
        }

        public NewRangeEventArgs()
        {
        }

        public NewRangeEventArgs(string name)
        {
            this.name = name;
        }
    }
}
