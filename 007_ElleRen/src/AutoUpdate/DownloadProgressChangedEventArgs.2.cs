/*
 * Handler signature for download progress events, taking the sender and progress arguments.
 */
using System;

namespace ElleRen.AutoUpdate
{
    public delegate void DownloadProgressChangedEventHandler(
        Object sender,
        DownloadProgressChangedEventArgs e);
}
