/*
 * AdjustName picks one change by adjustment type. The joining cases split the name with GetWords,
 * which first puts a space where a capital follows a small letter or digit and then splits on runs
 * of whitespace, underscores and hyphens. Capitalize then reshapes each word.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace ElleRen.Core.Commands.Renaming
{
    /// <summary>
    /// Changes names as a NameAdjustmentType says: their case, their spaces, or the way their words
    /// are joined (words are split at spaces, underscores, hyphens and where a capital follows a
    /// small letter or a digit).
    /// </summary>
    public static class RenamingUtils
    {
        public static string AdjustName(string name, NameAdjustmentType type = NameAdjustmentType.SplitWordsByUpperCase)
        {
            // A null or empty name is returned as it is, so name[0] below never runs on an empty
            // string.
            if (string.IsNullOrEmpty(name))
                return name;
            switch (type)
            {
                case NameAdjustmentType.LowerCase:
                    return name.ToLower(CultureInfo.CurrentCulture);
                case NameAdjustmentType.UpperCase:
                    return name.ToUpper(CultureInfo.CurrentCulture);
                case NameAdjustmentType.CapitalizeFirst:
                    return char.ToUpper(name[0], CultureInfo.CurrentCulture) + name.Substring(1);
                case NameAdjustmentType.LowercaseFirst:
                    return char.ToLower(name[0], CultureInfo.CurrentCulture) + name.Substring(1);
                case NameAdjustmentType.InvertCase:
                    return new string(name.Select(c => char.IsUpper(c) ? char.ToLower(c, CultureInfo.CurrentCulture) : char.ToUpper(c, CultureInfo.CurrentCulture)).ToArray());
                case NameAdjustmentType.RemoveWhitespaces:
                    return new string(name.Where(c => !char.IsWhiteSpace(c)).ToArray());
                case NameAdjustmentType.CamelCase:
                    // PascalCase is built first and its first letter is then lowered: "my_file
                    // name" gives "my", "file" and "name", then "MyFileName", then "myFileName".
                    return AdjustName(string.Concat(GetWords(name).Select(Capitalize)), NameAdjustmentType.LowercaseFirst);
                case NameAdjustmentType.PascalCase:
                    return string.Concat(GetWords(name).Select(Capitalize));
                case NameAdjustmentType.SpacedWords:
                    return string.Join(" ", GetWords(name));
                case NameAdjustmentType.AddUnderscores:
                    return string.Join("_", GetWords(name));
                case NameAdjustmentType.AddHyphens:
                    return string.Join("-", GetWords(name));
                case NameAdjustmentType.SplitWordsByUpperCase:
                    // This only puts in spaces: "fileName2Go" becomes "file Name2 Go", while
                    // "XMLFile" is left as it is because no small letter or digit comes before a
                    // capital.
                    return Regex.Replace(name, @"(?<=[\p{Ll}\d])(?=\p{Lu})", " ");
                default:
                    return name;
            }
        }

        private static IEnumerable<string> GetWords(string name)
        {
            // Empty pieces are dropped, such as the one that a leading separator gives: "_a"
            // splits into "" and "a".
            return Regex.Split(Regex.Replace(name, @"(?<=[\p{Ll}\d])(?=\p{Lu})", " "), @"[\s_\-]+").Where(x => x.Length > 0);
        }

        private static string Capitalize(string word)
        {
            // The rest of the word is lowered, so "XML" becomes "Xml". Words reaching here are
            // never empty because GetWords filters empty pieces out.
            return char.ToUpper(word[0], CultureInfo.CurrentCulture) + word.Substring(1).ToLower(CultureInfo.CurrentCulture);
        }
    }
}
