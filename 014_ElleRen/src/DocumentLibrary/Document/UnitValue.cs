/*
 * Abstract length that stores a raw number in its own unit and converts on demand. Each subclass
 * fixes the unit by implementing the four conversions, and GetPoints builds on GetInches.
 */
namespace DocumentLibrary.Document
{
    public abstract class UnitValue
    {
        private static int defaultDpi = 96;
        public static int DefaultDpi
        {
            get => defaultDpi;
        }

        private double value;
        public double Value
        {
            get => value;
            set => this.value = value;
        }

        protected UnitValue() { }

        public abstract double GetCentimeters();
        public abstract double GetMilimeters();
        public abstract double GetInches();
        public abstract double GetTwips();
        /// <summary>
        /// Multiplies inches by DefaultDpi (96). An InValue of 0.5 gives 48, and a CmValue of 2.54
        /// gives 96.
        /// </summary>
        public virtual double GetPoints()
        {
            return (GetInches() * defaultDpi);
        }
    }
}
