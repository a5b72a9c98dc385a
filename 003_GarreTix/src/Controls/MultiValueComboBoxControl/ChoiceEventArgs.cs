/*
 * Event data whose Items list starts empty for handlers to fill; only its contents can change.
 */
using System;
using System.Collections.Generic;

namespace GarreTix.Controls.MultiValueComboBoxControl;

public class ChoiceEventArgs : EventArgs
{
    public List<object> Items { get; private set; } = new List<object>();

    public ChoiceEventArgs()
    {
    }
}
