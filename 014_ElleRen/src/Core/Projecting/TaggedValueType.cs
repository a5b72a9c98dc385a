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
    SimulationReferenceValue,
    // Kinds that only the dialogs offer: a web address, a colour, a reference to a type and a check box.
    Url,
    Color,
    TypeReference,
    CheckBox,

    // The names the dialogs, the simulation sidebar and the fast editor give to the kinds above.
    String = Text,
    TEXT = Text,
    User = Text,
    Memo = MultilineText,
    LongText = MultilineText,
    Notes = FormattedText,
    ModelReference = Reference,
    ListOfValues = EnumeratedValue,
    Enumeration = EnumeratedValue,
    Float = Decimal,
    Double = Decimal,
    DateTime = Date,
    Link = Url,
    Variable = SimulationValue,
    Fixed = SimulationValueFixed,
    Element = SimulationReferenceValue
}
