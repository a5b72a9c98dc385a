/*
 * Translates a WinForms mouse event into the canvas's PenMode by looking only at which button the
 * event reports, with the no-button case treated as the plain pointer.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagramming.Layouts;
using System.Windows.Forms;
using ElleRen.Core.MetaModel;

namespace ElleRen.Core.Diagramming.Canvas
{
    public static class Conversions
    {
        public static PenMode GetPenMode(MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.None:
                    return PenMode.Pointer;
                case MouseButtons.Left:
                    return PenMode.Primary;
                case MouseButtons.Right:
                    return PenMode.Secondary;
                case MouseButtons.Middle:
                    return PenMode.Tertiary;
                case MouseButtons.XButton1:
                    return PenMode.Special1;
                case MouseButtons.XButton2:
                    return PenMode.Special2;
                // MouseButtons is a flags enum, so a chord such as Left together with Right
                // matches no single case and lands here as Unknown.
                default:
                    return PenMode.Unknown;
            }
        }
    }
}
