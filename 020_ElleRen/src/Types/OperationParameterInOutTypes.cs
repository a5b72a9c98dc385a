/*
 * Converts between text and the UmlParameterInOutType enum, parsing case-insensitively and writing
 * lowercase names.
 */
using ElleRen.DiagramItems.UmlObjects;
using System;

namespace ElleRen.Types
{
    internal class OperationParameterInOutTypes
    {
        internal static string[] GetStringTypes()
        {
            return new string[]{"In","Out"};
        }

        internal static UmlParameterInOutType ParseInOutType(string value)
        {
            // Lowercasing means "OUT" parses as Out; unrecognized text falls back to In, and null
            // throws.
            switch (value.ToLower())
            {
                case "in":
                    return UmlParameterInOutType.In;
                case "out":
                    return UmlParameterInOutType.Out;
            }
            return UmlParameterInOutType.In;
        }

        internal static string InOutTypeToString(UmlParameterInOutType value)
        {
            switch (value)
            {
                // The lowercase output differs from the GetStringTypes labels but still parses
                // back correctly.
                case UmlParameterInOutType.In:
                    return "in";
                case UmlParameterInOutType.Out:
                    return "out";
            }
            // Reached only for enum values other than In and Out.
            return "";
        }
    }
}
