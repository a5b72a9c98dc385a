using System;

namespace GarreTix.Controls.FastGrid;

/// <summary>Raised before an edit is committed; a handler sets CancelConfirming to keep the editor open.</summary>
public class ConfirmEditingEventArgs : EventArgs
{
    public ConfirmEditingReason Reason { get; }
    public bool CancelConfirming { get; set; }

    public ConfirmEditingEventArgs(ConfirmEditingReason reason)
    {
        Reason = reason;
    }
}
