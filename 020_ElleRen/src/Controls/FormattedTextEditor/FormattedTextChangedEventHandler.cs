/*
 * Delegate type, taking plain EventArgs, for formatted text change notifications.
 */
using System;

namespace ElleRen.Controls.FormattedTextEditor
{
    public delegate void FormattedTextChangedEventHandler(object sender, EventArgs e);
}
