/*
 * Scrolls the diagram by the pointer's movement while the left button is held, or on every move
 * when PanWithoutPressedButton is set. lastLocation holds the previous pointer position between
 * calls and is cleared on release.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ElleRen.Logging;
using ElleRen.Exceptions;
using System.Xml.Serialization;
using ElleRen.Core.Exceptions;
using ElleRen.Core.Settings;
using ElleRen.Core.Serialization;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.TemporaryTools;
using ElleRen.Core.Utils;

namespace ElleRen.DiagramTools {
    public class PanTool : Tool {
        public override bool AllowAutoScroll {
            get {
                return false;
            }
        }

        public bool PanWithoutPressedButton { get; set; }

        public PanTool(SimDiagramControl control)
            : base(control) {  

        }

        /// <summary>
        /// Null means no previous position is known yet.
        /// </summary>
        Point? lastLocation = null;

        public override void MouseDown(EnhancedMouseEventArgs e) {
            base.MouseDown(e);
            lastLocation = e.OriginalLocation;
            Control.Selection.Clear();
        }

        public override void MouseMove(EnhancedMouseEventArgs e) {
            base.MouseMove(e);
            if (e.Button == MouseButtons.Left || PanWithoutPressedButton) {
                // The first move with no stored position only records one, so it scrolls by zero.
                if (lastLocation == null) {
                    lastLocation = e.OriginalLocation;
                }
                // Scroll values drop by the pointer's movement, so the content follows the
                // pointer. OriginalLocation.Y going from 100 to 130 with vertical scroll 500 gives
                // 470.
                int scrolledToY = Control.GetVerticalScrollValue() - (e.OriginalLocation.Y - lastLocation.Value.Y);
                int scrolledToX = Control.GetHorizontalScrollValue() - (e.OriginalLocation.X - lastLocation.Value.X);
                Control.SetVerticalScrollValue(scrolledToY);
                Control.SetHorizontalScrollValue(scrolledToX);
                lastLocation = e.OriginalLocation;
                Control.Invalidate();
            }
        }

        public override void MouseUp(EnhancedMouseEventArgs e) {
            // Cleared before the base call, so the next pan, including one without a button,
            // starts from a fresh position.
            lastLocation = null;
            base.MouseUp(e);
        }

        public override Type GetConcreteElementType() {
            return null;
        }

        public override Type GetElementType() {
            return null;
        }
    }
}
