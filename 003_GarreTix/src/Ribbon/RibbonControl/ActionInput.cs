/*
 * Carries an action's originating ribbon item and an optional payload, both nullable.
 */
namespace GarreTix.Ribbon.RibbonControl;
public class ActionInput {
    public RibbonItem? Sender { get; set; }
    public object? Data { get; set; }

    public ActionInput(RibbonItem? sender, object? data) {
        Sender = sender;
        Data = data;
    }
}
