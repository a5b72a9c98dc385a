using System.Timers;
using System.Drawing.Imaging;
using ElleRen.Core.Projecting;
using GarreTix;
using ElleRen.Core.ProjectXml;
using System.Drawing.Drawing2D;
using ElleRen.Core.Layouts;
using GarreTix.Common;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// Handler for diagram events, receiving the sender and the diagram arguments.
    /// </summary>
    public delegate void DiagramEventHandler(object sender, DiagramEventArgs e);
}
