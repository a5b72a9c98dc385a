/*
 * Event data carrying the CustomDashStyle that PopupWindow reports through DashStyleChanged after
 * a style is clicked in DashStylePopup.
 */
#region Using

using System;

using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ElleRen.Core.Projecting;

#endregion /Using

namespace ElleRen.Controls.DashStylePicker
{
    public class DashStyleChangeArgs:EventArgs
    {
        #region DashStyle

        private CustomDashStyle dashStyle;
        public CustomDashStyle DashStyle
        {
            get { return dashStyle; }
            set { dashStyle = value; }
        }

        #endregion /DashStyle



        public DashStyleChangeArgs(CustomDashStyle dashStyle)
        {
            this.dashStyle = dashStyle;
        }
    }

}
