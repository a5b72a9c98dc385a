/*
 * Priority from lowest to highest, centred on Normal at zero, so lower priorities are negative.
 */
using ElleRen;

namespace ElleRen.Core.Projecting.Meta;

public enum PriorityLevel
{
    Lowest = -2,
    Low = -1,
    Normal = 0,
    High = 1,
    Highest = 2
}
