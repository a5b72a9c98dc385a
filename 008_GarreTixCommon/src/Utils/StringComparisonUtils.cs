/*
 * Computes the Levenshtein edit distance, the fewest single-character insertions, deletions and
 * substitutions that turn one string into the other, using a full (n+1) by (m+1) table.
 */
using System;

namespace GarreTix.Common.Utils
{
    public static class StringComparisonUtils
    {
        public static int LevenshteinDistance(string word1, string word2)
        {
            // Null counts as empty, so the result is then the other string's length.
            if (word1 == null) word1 = "";
            if (word2 == null) word2 = "";

            int n = word1.Length;
            int m = word2.Length;
            int[,] dist = new int[n + 1, m + 1];

            if (n == 0)
            {
                return m;
            }

            if (m == 0)
            {
                return n;
            }

            // Row and column zero hold the cost of deleting or inserting each prefix.
            for (int i = 0; i <= n; dist[i, 0] = i++)
            {
                // Do nothing
            }

            for (int j = 0; j <= m; dist[0, j] = j++)
            {
                // Do nothing
            }

            for (int i = 1; i <= n; i++)
            {
                for (int j = 1; j <= m; j++)
                {
                    int cost = word2[j - 1] == word1[i - 1] ? 0 : 1;
                    // Each cell takes the cheapest of deletion, insertion or substitution;
                    // "kitten" to "sitting" ends at 3.
                    dist[i, j] = Math.Min(
                         Math.Min(dist[i - 1, j] + 1, dist[i, j - 1] + 1), dist[i - 1, j - 1] + cost);
                }
            }

            return dist[n, m];
        }
    }
}
