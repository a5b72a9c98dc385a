using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ElleRen.Core;

namespace ElleRen.Core.Visualisation
{
    /// <summary>
    /// Represents an hover type when the cursor is at the fields.
    /// </summary>
    public enum FieldHoverType
    {
        /// <summary>
        /// Full field hover.
        /// </summary>
        FullHover = 0,
        /// <summary>
        /// Field hover in the field beginning area.
        /// </summary>
        HoverBefore,
        /// <summary>
        /// Field hover in the field ending area.
        /// </summary>
        HoverAfter,
        /// <summary>
        /// Field hover in the field gripping area.
        /// </summary>
        HoverGrip
    }
}
