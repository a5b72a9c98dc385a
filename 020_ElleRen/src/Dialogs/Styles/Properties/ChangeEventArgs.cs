/*
 * Carries a changed value to event handlers; it is fixed when the object is constructed.
 */
using System;

namespace ElleRen.Dialogs.Styles.Properties
{
    public class ChangeEventArgs : EventArgs
    {
        public object ChangedValue { get; private set; }

        public ChangeEventArgs(object changedValue)
        {
            ChangedValue = changedValue;
        }
    }
}
