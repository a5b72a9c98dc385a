/*
 * Carries the clicked ribbon button to the ribbon's button-clicked handlers.
 */
using GarreTix.Common.Drawing;

namespace GarreTix.Ribbon.RibbonControl;

public class RibbonButtonEventArgs : EventArgs
{
    public RibbonButton Button { get; private set; }

    public RibbonButtonEventArgs(RibbonButton button)
    {
        Button = button;
    }
}
