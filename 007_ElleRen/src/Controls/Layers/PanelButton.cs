/*
 * Groups a diagram layer and a layer action with a bounding rectangle as the data for one button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.MetaModel;
using ElleRen.Core.DiagramItems;

namespace ElleRen.Controls.Layers
{
    internal class PanelButton
    {
        public DiagramLayer Layer { get; set; }
        public LayerActionType Action { get; set; }
        public Rectangle Bounds { get; set; }
    }
}
