/*
 * Converts a key name such as "Enter" into a Keys value without regard to case.
 */
using System;
using System.Windows.Forms;

namespace ElleRen.Core.Utils
{
    public static class KeysUtils
    {
        public static Keys GetKeyFromString(string key)
        {
            if (String.IsNullOrEmpty(key))
            {
                return Keys.None;
            }

            // Whitespace-only input returns None here instead of reaching Enum.Parse, which throws
            // on it and on unknown names.
            if (key.Trim().Length == 0)
            {
                return Keys.None;
            }           

            return (Keys)Enum.Parse(typeof(Keys), key, true);
        }
    }
}
