/*
 * Turns the pressed WinForms mouse button into the PenMode the canvas works with.
 */
namespace ElleRen.Canvas
{
    using System.Windows.Forms;

    public static class Conversions
    {
        public static PenMode GetPenMode(MouseEventArgs e)
        {
            // MouseButtons is a flags value, so a combination such as Left plus Right matches no
            // case and falls through to Unknown.
            switch (e.Button)
            {
                case MouseButtons.Left: return PenMode.Primary;
                case MouseButtons.Right: return PenMode.Secondary;
                case MouseButtons.Middle: return PenMode.Tertiary;
                case MouseButtons.None: return PenMode.Pointer;
                case MouseButtons.XButton1: return PenMode.Special1;
                case MouseButtons.XButton2: return PenMode.Special2;
                default: return PenMode.Unknown;
            }
        }
    }
}
