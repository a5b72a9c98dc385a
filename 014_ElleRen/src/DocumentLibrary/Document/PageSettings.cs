/*
 * Page dimensions, orientation, margin and header/footer heights, kept as UnitValue objects. The
 * first constructor takes ready values for width and height only. The second wraps four raw
 * numbers in the unit subclass chosen by UnitType. Margin starts as Margin.Default and orientation
 * starts at its enum default until a caller sets them.
 */
using DocumentLibrary.Document.Values;

namespace DocumentLibrary.Document
{
    public class PageSettings
    {
        UnitValue width;
        UnitValue height;
        PageOrientation orientation;
        /// <summary>
        /// Given here rather than in a constructor, so both constructors start with the same
        /// margin.
        /// </summary>
        Margin margin = Margin.Default;
        UnitValue headerHeight;
        UnitValue footerHeight;

        public UnitValue Width
        {
            get => width;
            set => width = value;
        }
        public UnitValue Height
        {
            get => height;
            set => height = value;
        }
        public PageOrientation Orientation
        {
            get => orientation;
            set => orientation = value;
        }
        public Margin Margin
        {
            get => margin;
            set => margin = value;
        }
        public UnitValue HeaderHeight
        {
            get => headerHeight;
            set => headerHeight = value;
        }
        public UnitValue FooterHeight
        {
            get => footerHeight;
            set => footerHeight = value;
        }

        /// <summary>
        /// Header and footer heights are not set by this constructor and stay null, so readers of
        /// those properties must handle null.
        /// </summary>
        public PageSettings(UnitValue width, UnitValue height)
        {
            this.width = width;
            this.height = height;
        }
        public PageSettings(double width, double height, double headerHeight, double footerHeight, UnitType type)
        {
            // All four values share the one unit picked here. A UnitType value without a case
            // below leaves all four fields null.
            switch (type)
            {
                case UnitType.Twips:
                    this.width = new TwipsValue(width);
                    this.height = new TwipsValue(height);
                    this.headerHeight = new TwipsValue(headerHeight);
                    this.footerHeight = new TwipsValue(footerHeight);
                    break;
                // Example: (21, 29.7, 1, 1, UnitType.Cm) stores CmValue(21) as width and
                // CmValue(29.7) as height, and CmValue(1) for both header and footer.
                case UnitType.Cm:
                    this.width = new CmValue(width);
                    this.height = new CmValue(height);
                    this.headerHeight = new CmValue(headerHeight);
                    this.footerHeight = new CmValue(footerHeight);
                    break;
                case UnitType.Mm:
                    this.width = new MmValue(width);
                    this.height = new MmValue(height);
                    this.headerHeight = new MmValue(headerHeight);
                    this.footerHeight = new MmValue(footerHeight);
                    break;
                case UnitType.Inch:
                    this.width = new InValue(width);
                    this.height = new InValue(height);
                    this.headerHeight = new InValue(headerHeight);
                    this.footerHeight = new InValue(footerHeight);
                    break;
            }
        }
    }
}
