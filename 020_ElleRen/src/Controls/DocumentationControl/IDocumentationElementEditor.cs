/*
 * Declares the sender-and-EventArgs handler type for documentation text changes.
 */
using System;
using System.Linq.Expressions;

namespace ElleRen.Controls.DocumentationControl
{
    public delegate void DocumentationTextChangedEventHandler(object sender, EventArgs e);
}
