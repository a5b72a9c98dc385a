/*
 * Grafcet action kinds, with Standard as 0 and the default. This name is separate from the Jsd
 * ActionType in its own namespace.
 */
namespace ElleRen.Core.DiagramItems.Grafcet
{
    public enum ActionType
    {
        Standard,
        OnActivation,
        OnDeactivation,
        OnEvent,
        Conditional,
        ForcingOrder
    }
}
