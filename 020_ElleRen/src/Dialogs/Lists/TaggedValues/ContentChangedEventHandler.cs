/*
 * Delegate type, taking plain EventArgs, used by the ContentChanged event of tagged value editors.
 */
using System;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.TaggedValues;

namespace ElleRen.Dialogs.Lists.TaggedValues
{
    public delegate void ContentChangedEventHandler(object sender, EventArgs e);
}
