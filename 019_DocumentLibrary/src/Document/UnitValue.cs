/*
 * Base class for a length stored in one unit that can be read back as centimetres, millimetres,
 * inches, points or twips.
 */
namespace DocumentLibrary.Document
{
    public abstract class UnitValue
    {
        private double value;

        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public abstract double GetCentimeters();

        public abstract double GetMilimeters();

        public abstract double GetInches();

        /// <summary>
        /// Points default to inches times 72; e.g. 25.4 mm is 1 inch, which gives 72 points.
        /// </summary>
        public virtual double GetPoints()
        {
            return GetInches() * 72;
        }

        public abstract double GetTwips();
    }
}
