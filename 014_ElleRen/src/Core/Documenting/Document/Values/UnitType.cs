/*
 * Names length units: Twips, Inch, Cm and Mm, numbered 0 to 3.
 */
using System;

namespace ElleRen.Core.Documenting.Document.Values
{
    #region Enum UnitType

    public enum UnitType
    {
        Twips,
        Inch,
        Cm,
        Mm
    }
    #endregion
}
