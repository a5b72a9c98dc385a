/*
 * Style of the drawn grid. Default is zero.
 */
using ElleRen;

namespace ElleRen.Core.Projecting.Settings
{
    public enum GridType
    {
        Default = 0,
        Crosses,
        Dots,
        /// <summary>Horizontal lines only.</summary>
        Horizontal
    }
}
