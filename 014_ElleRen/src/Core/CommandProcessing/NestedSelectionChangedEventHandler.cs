/*
 * Declares a handler signature that takes a sender and plain EventArgs.
 */
using System;

namespace ElleRen.Core.CommandProcessing
{
    public delegate void NestedSelectionChangedEventHandler(object sender, EventArgs e);
}
