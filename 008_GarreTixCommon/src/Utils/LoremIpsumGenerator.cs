/*
 * Builds placeholder text from a fixed Latin passage. The first words come from the passage in
 * order; once it runs out, further words are drawn with a seeded Random, so a given seed and word
 * count give the same text.
 */
using System;
using System.Linq;
using System.Text;

namespace GarreTix.Common.Utils;

public class LoremIpsumGenerator
{
    static readonly string basicText = "Lorem ipsum dolor sit amet, consectetur adipisici elit, sed eiusmod tempor " +
        "incidunt ut labore et dolore magna aliqua. Ut enim ad minim veniam, quis nostrud exercitation ullamco laboris " +
        "nisi ut aliquid ex ea commodi consequat. Quis aute iure reprehenderit in voluptate velit esse cillum dolore eu " +
        "fugiat nulla pariatur. Excepteur sint obcaecat cupiditat non proident, sunt in culpa qui officia deserunt " +
        "mollit anim id est laborum.";

    /// <summary>
    /// Filled lazily on first use by splitting on single spaces, so words keep their commas and
    /// periods.
    /// </summary>
    static string[]? basicWords = null;

    public static string GenerateRandomText(int seed, int words)
    {
        if (basicWords == null)
            FillWords();


        Random r = new Random(seed);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < words; ++i)
        {
            if (i < basicWords!.Length)
                sb.Append(basicWords[i]);
            else
                sb.Append(basicWords[r.Next(basicWords.Length)]);
            // Every word, including the last, is followed by a space, and zero or negative counts
            // give an empty string.
            sb.Append(' ');
        }
        return sb.ToString();
    }

    private static void FillWords()
    {
        basicWords = basicText.Split(' ');
    }
}
