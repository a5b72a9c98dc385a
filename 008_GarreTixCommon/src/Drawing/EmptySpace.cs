using System.Drawing;

namespace GarreTix.Common.Drawing
{
    /// <summary>A gap in a palette: a place that holds no colour and cannot be chosen.</summary>
    public class EmptySpace : NamedColor
    {
        public EmptySpace()
            : base("", Color.Empty)
        {
        }
    }
}
