using System;
using System.Globalization;
using System.Linq;
using GarreTix.Common.Utils;

namespace GarreTix.Common.Drawing
{
    /// <summary>
    /// Inner spacing of a box, in the unit of the style that holds it. Written as
    /// "top right bottom left" with invariant numbers; a missing or unreadable text reads as empty.
    /// </summary>
    [Serializable]
    public struct ObjectPadding
    {
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
        public float Left { get; set; }

        public ObjectPadding(float all)
            : this(all, all, all, all)
        {
        }

        public ObjectPadding(float top, float right, float bottom, float left)
        {
            Top = top;
            Right = right;
            Bottom = bottom;
            Left = left;
        }

        public bool IsEmpty()
        {
            return Top == 0 && Right == 0 && Bottom == 0 && Left == 0;
        }

        public string GetString()
        {
            return string.Join(" ", new[] { Top, Right, Bottom, Left }.Select(x => x.ToString(CultureInfo.InvariantCulture)));
        }

        public static ObjectPadding Parse(string text)
        {
            string[] parts = (text ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 4) return new ObjectPadding();
            float[] values = parts.Select(x => Parsers.ParseFloatInvariant(x, 0)).ToArray();
            return new ObjectPadding(values[0], values[1], values[2], values[3]);
        }
    }
}
