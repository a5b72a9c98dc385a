/*
 * Parses a key name into a Keys value case-insensitively, returning Keys.None (0) for null, empty
 * or blank input. An unknown name throws.
 */
using System;
using System.Windows.Forms;

namespace GarreTix.Common.Utils;

public static class KeysUtils
{
    public static Keys GetKeyFromString(string key)
    {
        if (string.IsNullOrEmpty(key))
            return 0;


        if (key.Trim().Length == 0)
            return 0;
            
        return (Keys) Enum.Parse(typeof(Keys), key, true);
    }
}
