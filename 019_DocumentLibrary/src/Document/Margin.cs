/*
 * Holds page margins as four side lengths, each a UnitValue that can be in any unit. They come
 * either from ready UnitValue objects or from plain numbers plus a UnitType. The combined
 * horizontal and vertical widths are first converted to twips and then summed, so sides given in
 * different units still add correctly.
 */
using DocumentLibrary.Document.Values;

namespace DocumentLibrary.Document
{
    public class Margin
    {
        private UnitValue left;
        private UnitValue right;
        private UnitValue top;
        private UnitValue bottom;

        public UnitValue Left
        {
            get
            {
                return left;
            }
        }

        public UnitValue Right
        {
            get
            {
                return right;
            }
        }

        public UnitValue Top
        {
            get
            {
                return top;
            }
        }

        public UnitValue Bottom
        {
            get
            {
                return bottom;
            }
        }

        /// <summary>
        /// Left plus right in twips. For example, InValue sides of 1 in and 0.5 in give 1440 + 720
        /// = 2160 twips.
        /// </summary>
        public UnitValue Horizontal
        {
            get
            {
                return new TwipsValue(left.GetTwips() + right.GetTwips());
            }
        }

        /// <summary>
        /// Top plus bottom, summed in twips the same way as Horizontal.
        /// </summary>
        public UnitValue Vertical
        {
            get
            {
                return new TwipsValue(top.GetTwips() + bottom.GetTwips());
            }
        }

        public Margin(UnitValue left, UnitValue right, UnitValue top, UnitValue bottom)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }

        /// <summary>
        /// Wraps each number in the value class that matches type, so every side keeps the unit it
        /// was given. A UnitType outside the four cases leaves all four sides null.
        /// </summary>
        public Margin(double left, double right, double top, double bottom, UnitType type)
        {
            switch (type)
            {
                case UnitType.Twips:
                    this.left = new TwipsValue(left);
                    this.right = new TwipsValue(right);
                    this.top = new TwipsValue(top);
                    this.bottom = new TwipsValue(bottom);
                    break;
                case UnitType.Cm:
                    this.left = new CmValue(left);
                    this.right = new CmValue(right);
                    this.top = new CmValue(top);
                    this.bottom = new CmValue(bottom);
                    break;
                case UnitType.Mm:
                    this.left = new MmValue(left);
                    this.right = new MmValue(right);
                    this.top = new MmValue(top);
                    this.bottom = new MmValue(bottom);
                    break;
                case UnitType.Inch:
                    this.left = new InValue(left);
                    this.right = new InValue(right);
                    this.top = new InValue(top);
                    this.bottom = new InValue(bottom);
                    break;
            }
        }

        /// <summary>
        /// Zero on every side, stored in twips. It is a single shared instance, and Margin offers
        /// no setter for its sides.
        /// </summary>
        public static readonly Margin Default = new Margin(new TwipsValue(0), new TwipsValue(0), new TwipsValue(0), new TwipsValue(0));
    }
}
