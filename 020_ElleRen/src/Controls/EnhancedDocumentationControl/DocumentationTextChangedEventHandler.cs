/*
 * Delegate type, taking plain EventArgs, for documentation text change notifications.
 */
using System;

namespace ElleRen.Controls.EnhancedDocumentationControl
{
    public delegate void DocumentationTextChangedEventHandler(object sender, EventArgs e);
}
