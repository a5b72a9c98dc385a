/*
 * Converts bullet, numbering, paragraph type and alignment values to and from the fixed strings
 * stored in XML. For the listed values each pair is symmetric, and the strings equal the enum
 * member names. Writing an unlisted value gives an empty string. Reading an unknown, empty or null
 * string falls back to None, Text or Left, so a value written as "" reads back as that default.
 * Matching is exact and case-sensitive.
 */
namespace ElleRen.Core.TextRendering
{
    public static class FormattedTextXmlUtils
    {
        /// <summary>
        /// Literal strings keep the stored form fixed even if enum members are renamed. Any value
        /// without a case, such as a cast integer outside the listed names, gives "".
        /// </summary>
        public static string BulletTypeToString(BulletType type)
        {
            switch (type)
            {
                case BulletType.None:
                    return "None";
                case BulletType.Circle:
                    return "Circle";
                case BulletType.Dash:
                    return "Dash";
                case BulletType.Dot:
                    return "Dot";
                case BulletType.Square:
                    return "Square";
                case BulletType.Triangle:
                    return "Triangle";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Same scheme for the six listed numbering values, with "" for anything else.
        /// </summary>
        public static string NumberingTypeToString(NumberingType type)
        {
            switch (type)
            {
                case NumberingType.None:
                    return "None";
                case NumberingType.CapitalLetters:
                    return "CapitalLetters";
                case NumberingType.CapitalRoman:
                    return "CapitalRoman";
                case NumberingType.Numbers:
                    return "Numbers";
                case NumberingType.SmallLetters:
                    return "SmallLetters";
                case NumberingType.SmallRoman:
                    return "SmallRoman";
                default:
                    return "";
            }
        }

        /// <summary>
        /// A C# string switch sends null to default, so null, "" and "circle" all give None.
        /// </summary>
        public static BulletType BulletTypeFromString(string type)
        {
            switch (type)
            {
                case "None":
                    return BulletType.None;
                case "Circle":
                    return BulletType.Circle;
                case "Dash":
                    return BulletType.Dash;
                case "Dot":
                    return BulletType.Dot;
                case "Square":
                    return BulletType.Square;
                case "Triangle":
                    return BulletType.Triangle;
                default:
                    return BulletType.None;
            }
        }

        /// <summary>
        /// Unknown names fall back to None, which turns numbering off instead of throwing.
        /// </summary>
        public static NumberingType NumberingTypeFromString(string type)
        {
            switch (type)
            {
                case "None":
                    return NumberingType.None;
                case "CapitalLetters":
                    return NumberingType.CapitalLetters;
                case "CapitalRoman":
                    return NumberingType.CapitalRoman;
                case "Numbers":
                    return NumberingType.Numbers;
                case "SmallLetters":
                    return NumberingType.SmallLetters;
                case "SmallRoman":
                    return NumberingType.SmallRoman;
                default:
                    return NumberingType.None;
            }
        }

        /// <summary>
        /// Covers the 13 listed paragraph types, and anything else is written as "".
        /// </summary>
        public static string ParagraphTypeToString(ParagraphType type)
        {
            switch (type)
            {
                case ParagraphType.Text:
                    return "Text";
                case ParagraphType.Heading1:
                    return "Heading1";
                case ParagraphType.Heading2:
                    return "Heading2";
                case ParagraphType.Heading3:
                    return "Heading3";
                case ParagraphType.Heading4:
                    return "Heading4";
                case ParagraphType.Heading5:
                    return "Heading5";
                case ParagraphType.Heading6:
                    return "Heading6";
                case ParagraphType.Heading7:
                    return "Heading7";
                case ParagraphType.BulletedList:
                    return "BulletedList";
                case ParagraphType.NumberedList:
                    return "NumberedList";
                case ParagraphType.NewNumberedList:
                    return "NewNumberedList";
                case ParagraphType.Title:
                    return "Title";
                case ParagraphType.Subtitle:
                    return "Subtitle";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Unknown names, including the "" written for an unlisted type, read back as Text.
        /// </summary>
        public static ParagraphType ParagraphTypeFromString(string type)
        {
            switch (type)
            {
                case "Text":
                    return ParagraphType.Text;
                case "Heading1":
                    return ParagraphType.Heading1;
                case "Heading2":
                    return ParagraphType.Heading2;
                case "Heading3":
                    return ParagraphType.Heading3;
                case "Heading4":
                    return ParagraphType.Heading4;
                case "Heading5":
                    return ParagraphType.Heading5;
                case "Heading6":
                    return ParagraphType.Heading6;
                case "Heading7":
                    return ParagraphType.Heading7;
                case "BulletedList":
                    return ParagraphType.BulletedList;
                case "NumberedList":
                    return ParagraphType.NumberedList;
                case "NewNumberedList":
                    return ParagraphType.NewNumberedList;
                case "Title":
                    return ParagraphType.Title;
                case "Subtitle":
                    return ParagraphType.Subtitle;
                default:
                    return ParagraphType.Text;
            }
        }

        /// <summary>
        /// Alignment values without a case are written as "".
        /// </summary>
        public static string AlignmentToString(HorizontalAlignment horizontalAlignment)
        {
            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Center:
                    return "Center";
                case HorizontalAlignment.Left:
                    return "Left";
                case HorizontalAlignment.Right:
                    return "Right";
                case HorizontalAlignment.Justified:
                    return "Justified";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Unknown names read as Left. Since matching is case-sensitive, "center" also gives Left.
        /// </summary>
        public static HorizontalAlignment AlignmentFromString(string horizontalAlignment)
        {
            switch (horizontalAlignment)
            {
                case "Center":
                    return HorizontalAlignment.Center;
                case "Left":
                    return HorizontalAlignment.Left;
                case "Right":
                    return HorizontalAlignment.Right;
                case "Justified":
                    return HorizontalAlignment.Justified;
                default:
                    return HorizontalAlignment.Left;
            }
        }
    }
}
