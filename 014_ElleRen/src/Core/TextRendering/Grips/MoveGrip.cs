/*
 * Grip that drags a whole inline object rather than resizing it. Starting a move passes the
 * object's container index range to the owner control's DoDragFor, and Move does nothing
 * afterwards. It draws a shared icon over the base grip look, in a box placed above and to the
 * left of the object's rendered part.
 */
using System.Drawing;
using System.Windows.Forms;

using ElleRen.Core.Properties;
using ElleRen.Core.Utils;

namespace ElleRen.Core.TextRendering.Grips
{
    public class MoveGrip : Grip
    {
        private static Image icon = Resources.MoveAll;

        private ITextControl ownerControl;

        public MoveGrip(InlineObject obj, ITextControl ownerControl, RenderedTextCache rendering)
            : base(obj, rendering)
        {
            this.ownerControl = ownerControl;
        }

        public override void MoveStart(PointF position,Keys modifierKeys)
        {
            base.MoveStart(position,modifierKeys);

            // HandledObject and its Container must be non-null here, although the base call
            // tolerates a null object.
            this.ownerControl.DoDragFor(this.HandledObject.Container.FromIndex, this.HandledObject.Container.ToIndex);
        }

        public override void Move(PointF position, Keys modifierKeys)
        {
        }

        public override void Draw(Graphics g, bool isActive)
        {
            base.Draw(g, isActive);

		    g.DrawRatioImage(icon, this.GripBounds, false);
        }


        #region IGrip Members


        public override Cursor GetCursor()
        {
            return Cursors.SizeAll;
        }


        public override void UpdateBounds()
        {
            RenderedPart rp = this.Rendering.GetPartOfObject(this.HandledObject);
            // An 18x18 box whose bottom-right corner sits 8 pixels above and left of the part;
            // with Left=100 it spans x 74 to 92.
            this.GripBounds = new Rectangle((int)rp.Bounds.Left - 26, (int)rp.Bounds.Top - 26, 18, 18);
        }

        #endregion
    }
}
