/*
 * Event arguments carrying one result object, set only at construction.
 */
namespace GarreTix.Ribbon.RibbonControl;
public class CustomResultEventArgs : EventArgs {
    public object? Result { get; private set; }
    public CustomResultEventArgs(object? result) {
        Result = result;
    }
}
