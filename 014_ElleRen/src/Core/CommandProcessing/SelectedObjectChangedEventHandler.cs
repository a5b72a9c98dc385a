/*
 * Declares a handler signature that takes a sender and GarreTix InlineObjectEventArgs.
 */
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.CommandProcessing
{
    public delegate void SelectedObjectChangedEventHandler(object sender, InlineObjectEventArgs e);
}
