/*
 * Names the page numbering styles: none, Arabic digits or Roman numerals.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Exporting.Documentation
{
    public enum PageNumberType
    {
        None,
        Arabic,
        Roman
    }
}
