/*
 * Value key for one rendered icon variant, made of size, theme, disabled state, optional border
 * and fill colours, the palette flag and pen width. Equals compares all seven, and GetHashCode
 * mixes the same seven, so equal keys always hash equally.
 */
using System.Drawing;

namespace ElleRen.Svg
{
    public struct IconCacheKey
    {
        public Size Size { get; set; }
        public bool IsDarkMode { get; set; }
        public bool IsDisabled { get; set; }
        public Color? BorderColor { get; set; }
        public Color? FillColor { get; set; }
        public bool UseCommandPalette { get; init; }
        public float? PenWidth { get; init; }

        /// <summary>
        /// UseCommandPalette and PenWidth are init-only and are left false and null here. Set them
        /// in an object initializer after calling this constructor.
        /// </summary>
        public IconCacheKey(Size size, bool isDarkMode, bool isDisabled, Color? borderColor = null, Color? fillColor = null)
        {
            Size = size;
            IsDarkMode = isDarkMode;
            IsDisabled = isDisabled;
            BorderColor = borderColor;
            FillColor = fillColor;
            UseCommandPalette = false;
            PenWidth = null;
        }

        public override int GetHashCode()
        {
            // The terms are summed in long so the int hashes cannot overflow, and each term except
            // Size and IsDarkMode is scaled by a different prime. The remainder modulo
            // int.MaxValue fits in int and is negative when the sum is negative.
            return (int)(((long)Size.GetHashCode() + (long)IsDarkMode.GetHashCode() + (long)IsDisabled.GetHashCode() * 7 +
                (BorderColor == null ? 0 : BorderColor.Value.GetHashCode() * 11) +
                (FillColor == null ? 0 : FillColor.Value.GetHashCode() * 13) +
                (UseCommandPalette.GetHashCode() * 17) +
                (PenWidth == null ? 0 : PenWidth.Value.GetHashCode() * 19)) % int.MaxValue);
        }

        public override bool Equals(object obj)
        {
            // Because of the exact type check, only a boxed IconCacheKey can match.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            IconCacheKey key = (IconCacheKey)obj;

            if (key.Size != this.Size)
            {
                return false;
            }

            if (key.IsDarkMode != this.IsDarkMode)
            {
                return false;
            }

            if (key.IsDisabled != this.IsDisabled)
            {
                return false;
            }

            // Nullable comparison: two nulls count as equal, but null against a colour does not.
            if (key.BorderColor != this.BorderColor)
            {
                return false;
            }

            if (key.FillColor != this.FillColor)
            {
                return false;
            }

            if (key.UseCommandPalette != this.UseCommandPalette)
            {
                return false;
            }

            if (key.PenWidth != this.PenWidth)
            {
                return false;
            }

            return true;
        }
    }
}
