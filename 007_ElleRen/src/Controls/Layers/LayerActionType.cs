/*
 * Layer toggles for visibility, locking and enabling, numbered from zero in order.
 */
namespace ElleRen.Controls.Layers
{
    public enum LayerActionType
    {
        ShowHide,
        LockUnlock,
        EnableDisable
    }
}
