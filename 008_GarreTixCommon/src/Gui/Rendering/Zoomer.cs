using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Common.Gui.Rendering
{
    /// <summary>
    /// Scales sizes of the user interface by the zoom of a control's or a surface's resolution
    /// (ApplicationRenderer.GetScaleFactor), truncating as ApplicationRenderer.Scale does.
    /// </summary>
    public class Zoomer
    {
        public float Zoom { get; }

        public Zoomer(float zoom)
        {
            Zoom = zoom;
        }

        public Zoomer(Control context)
            : this(ApplicationRenderer.GetScaleFactor(context))
        {
        }

        public Zoomer(Graphics context)
            : this(ApplicationRenderer.GetScaleFactor(context))
        {
        }

        /// <summary>
        /// The rounding of the current style at this zoom.
        /// </summary>
        public int DefaultRounding => Scale(ApplicationRenderer.BasicStyle.DefaultRounding);

        public int Scale(int value)
        {
            return (int)(value * Zoom);
        }

        public float Scale(float value)
        {
            return value * Zoom;
        }
    }
}
