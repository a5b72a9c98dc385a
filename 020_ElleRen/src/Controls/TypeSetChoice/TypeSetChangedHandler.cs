/*
 * Delegate type, taking plain EventArgs, for type set change notifications.
 */
using System;


namespace ElleRen.Controls.TypeSetChoice
{
    public delegate void TypeSetChangedEventHandler(object sender, EventArgs e);

}
