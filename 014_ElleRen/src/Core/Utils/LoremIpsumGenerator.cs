/*
 * Builds filler text with a given number of words from a fixed Latin passage, which is split on
 * spaces on first use.
 */
using System;
using System.Text;

namespace ElleRen.Core.Utils
{
    public class LoremIpsumGenerator
    {
        private static readonly string basicText = "Lorem ipsum dolor sit amet, consectetur adipisici elit, sed eiusmod tempor incidunt ut labore et dolore magna aliqua. Ut enim ad minim veniam, quis nostrud exercitation ullamco laboris nisi ut aliquid ex ea commodi consequat. Quis aute iure reprehenderit in voluptate velit esse cillum dolore eu fugiat nulla pariatur. Excepteur sint obcaecat cupiditat non proident, sunt in culpa qui officia deserunt mollit anim id est laborum.";
        private static string[] basicWords = null;

        public static string GenerateRandomText(int seed, int words)
        {
            if (basicWords == null)
            {
                FillWords();
            }

            Random random = new Random(seed);

            StringBuilder stringBuilder = new StringBuilder();

            // The first words come from the passage in order, so words = 3 gives "Lorem ipsum
            // dolor ". Words are drawn from it at random only past the passage's length, and the
            // draw is repeatable for a given seed. Every word, the last one included, is followed
            // by a space, words keep their punctuation, and a zero or negative count gives an
            // empty string.
            for (int i = 0; i < words; i++)
            {                
                if (i < basicWords.Length)
                {
                    stringBuilder.Append(basicWords[i]);
                }
                else
                {
                    stringBuilder.Append(basicWords[random.Next(basicWords.Length)]);
                }
                stringBuilder.Append(' ');
            }

            return stringBuilder.ToString();
        }

        private static void FillWords()
        {
            basicWords = basicText.Split(' ');
        }
    }
}
