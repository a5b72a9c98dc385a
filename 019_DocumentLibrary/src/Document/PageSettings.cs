/*
 * Describes a page's size, orientation and margins. Width and height are kept as UnitValue
 * objects, which writers turn into their own units; RtfWriter reads them through GetTwips. The
 * second constructor builds both lengths in one chosen unit.
 */
using DocumentLibrary.Document.Values;

namespace DocumentLibrary.Document
{
    public class PageSettings
    {
        private UnitValue width;
        private UnitValue height;
        private PageOrientation orientation;
		/// <summary>
		/// Starts as Margin.Default rather than null, so RtfWriter writes margins even when they
		/// were never set.
		/// </summary>
		private Margin margin = Margin.Default;

        public UnitValue Width
        {
            get { return width; }
            set { width = value; }
        }

        public UnitValue Height
        {
            get { return height; }
            set { height = value; }
        }

        public PageOrientation Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        public Margin Margin
        {
            get { return margin; }
            set { margin = value; }
        }

        public PageSettings(UnitValue width, UnitValue height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Wraps both numbers in the UnitValue subclass that matches type; e.g. (210, 297,
        /// UnitType.Mm) gives two MmValue objects. A type not listed in the switch leaves width and
        /// height null.
        /// </summary>
        public PageSettings(double width, double height, UnitType type)
        {
            switch (type)
            {
                case UnitType.Twips:
                    this.width = new TwipsValue(width);
                    this.height = new TwipsValue(height);
                    break;
                case UnitType.Cm:
                    this.width = new CmValue(width);
                    this.height = new CmValue(height);
                    break;
                case UnitType.Mm:
                    this.width = new MmValue(width);
                    this.height = new MmValue(height);
                    break;
                case UnitType.Inch:
                    this.width = new InValue(width);
                    this.height = new InValue(height);
                    break;
            }
        }
    }
}
