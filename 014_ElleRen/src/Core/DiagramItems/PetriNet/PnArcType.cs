/*
 * Petri net arc kinds. Normal is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.PetriNet
{
    public enum PnArcType
    {
        Normal,
        Inhibitory,
        Test
    }
}
