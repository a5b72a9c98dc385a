/*
 * Shortens a list of names for display. It removes leading digits and an optional hyphen, then
 * removes the prefix and suffix that every name shares, then turns the remaining hyphens into
 * spaces. The shared parts are found after the digits are removed. The suffix is found by running
 * the prefix search on reversed strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ElleRen.CustomDiagramCreation
{
    public class NameTransformer
    {
        public static List<string> TransformNames(List<string> names)
        {
            names = names.Select(name => {
                // Only a number at the very start is removed: "12-foo" becomes "foo" and "3bar"
                // becomes "bar".
                string shortened = Regex.Replace(name, @"^\d+-?", "");
                return shortened;
            }).ToList();

            // For "chart-a-v1" and "chart-b-v1", the prefix is "chart-" and the suffix is "-v1",
            // so the results are "a" and "b". A single name, or a list of identical names, gives
            // empty strings.
            string commonPrefix = LongestCommonPrefix(names);
            string commonSuffix = LongestCommonSuffix(names);

            return names.Select(name =>
            {
                if (!string.IsNullOrEmpty(commonPrefix) && name.StartsWith(commonPrefix))
                {
                    name = name.Substring(commonPrefix.Length);
                }
                if (!string.IsNullOrEmpty(commonSuffix) && name.EndsWith(commonSuffix))
                {
                    name = name.Substring(0, name.Length-commonSuffix.Length);
                }
                return name.Replace("-", " ");
            }).ToList();
        }

        private static string LongestCommonPrefix(List<string> strings)
        {
            if (!strings.Any())
                return "";

            string root = strings[0];
            foreach (var s in strings)
            {
                // The candidate loses its last character until s starts with it, so it can only
                // get shorter as the loop moves through the list.
                while (s.IndexOf(root) != 0)
                {
                    root = root.Substring(0, root.Length - 1);
                    if (string.IsNullOrEmpty(root))
                        return "";
                }
            }
            return root;
        }

        private static string LongestCommonSuffix(List<string> strings)
        {
            // Each string is reversed, its common prefix is found, and that prefix is reversed
            // back to give the common suffix.
            return new string(LongestCommonPrefix(strings.Select(s => new string(s.Reverse().ToArray())).ToList()).Reverse().ToArray());
        }
    }
}
