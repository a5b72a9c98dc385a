/*
 * Declares the handler shape for document events, which takes a sender and DocumentEventArgs.
 */
using System.Windows.Forms;
using ElleRen.Core.ProjectXml;
using GarreTix;

namespace ElleRen.Core.Projecting
{
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);
}
