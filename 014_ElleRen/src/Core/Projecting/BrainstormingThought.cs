/*
 * Declares the handler shape for brainstorming session events: a sender plus
 * BrainstormingSessionEventArgs, as .NET event handlers take.
 */
using ElleRen.Core.Odt;
using GarreTix.Common;
using ElleRen.Resources;
using System.Windows.Forms;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Layouts;
using GarreTix;
using ElleRen.Core.TypeConverters;
using ElleRen.Core.Projecting.Binary;

namespace ElleRen.Core.Projecting
{
    public delegate void BrainstormingSessionEventHandler(object sender, BrainstormingSessionEventArgs e);
}
