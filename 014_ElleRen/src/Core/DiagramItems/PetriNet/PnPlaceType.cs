/*
 * Petri net place kinds: Discrete (0, the default) or Continuous.
 */
namespace ElleRen.Core.DiagramItems.PetriNet
{
    public enum PnPlaceType
    {
        Discrete,
        Continuous
    }
}
