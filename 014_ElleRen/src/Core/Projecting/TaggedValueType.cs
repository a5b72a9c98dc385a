using System;

using ElleRen;

namespace ElleRen.Core.Projecting;

/// <summary>
/// Starts at 1, so 0 is not a defined member.
/// </summary>
public enum TaggedValueType
{
    Text = 1,
    Reference,
    Integer,
    Decimal,
    Date,
    Boolean,
    MultilineText,
    FormattedText,
    EnumeratedValue,
    SimulationValue,
    SimulationValueFixed,
    SimulationReferenceValue
}
