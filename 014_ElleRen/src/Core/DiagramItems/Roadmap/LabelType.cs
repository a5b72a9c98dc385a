/*
 * Roadmap label shapes. Default is 0, and LeftPetagon and RightPetagon are 1 and 2.
 */
using ElleRen.Core;

namespace ElleRen.Core.DiagramItems.Roadmap
{
    public enum LabelType
    {
        Default,
        LeftPetagon,
        RightPetagon,
        Hexagon,
        LeftTab,
        RightTab,
        LeftArrow,
        RightArrow,
        Rounded
    }
}
