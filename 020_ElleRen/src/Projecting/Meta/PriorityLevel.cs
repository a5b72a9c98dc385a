/*
 * Enumerates five priority levels centered on Normal at 0, with lower priorities negative, so
 * comparing the numbers orders them.
 */
using ElleRen.Projecting;
using System.Windows.Forms;
using ElleRen.Utils;
using System.Drawing.Drawing2D;
using ElleRen.UserInterface;
using ElleRen.UserInterface.Dialogs;
using ElleRen.Properties;

namespace ElleRen.Projecting.Meta {
    /// <summary>
    /// Priority Level
    /// </summary>
    public enum PriorityLevel {
        Lowest = -2,
        Low = -1,
        Normal = 0,
        High = 1,
        Highest = 2
    }
}
