/*
 * Delegates for tab button clicks and tab closing, both carrying TabButtonEventArgs, and for add
 * button clicks, which carry plain EventArgs.
 */
using System;

namespace ElleRen.Controls.TabSwitch
{
    public delegate void TabButtonClickEventHandler(object sender, TabButtonEventArgs e);
    public delegate void AddButtonClickEventHandler(object sender, EventArgs e);
    public delegate void TabClosingEventHandler(object sender, TabButtonEventArgs e);
}
