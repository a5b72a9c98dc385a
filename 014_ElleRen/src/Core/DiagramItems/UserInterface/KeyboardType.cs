/*
 * Names the two keyboard kinds, AlphaNumeric (0) and Numeric (1).
 */
using System;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    #region Enum KeyboardType

    public enum KeyboardType
    {
        AlphaNumeric,
        Numeric
    }
    #endregion
}
