/*
 * Produces hierarchical heading numbers such as "2.1.3", keeping one counter per heading level in
 * a list indexed from 0 at the top level. IncrementHeading advances one level and resets every
 * deeper level to 0. GetHeadingNumber joins the counters from level 0 through the requested level
 * with dots, first padding any missing levels with 1.
 */
using System.Collections.Generic;
using System.Text;

namespace GarreTix.Common.TextRendering
{
    public class HeadingCounter
    {
        private List<int> subcounters = new List<int>();

        public void IncrementHeading(int level)
        {
            if (subcounters.Count > level)
            {
                subcounters[level]++;
                for (int i = level + 1; i < subcounters.Count; i++)
                {
                    subcounters[i] = 0;
                }
            }
            else
            {
                // A level beyond the list is created by appending 1s: starting empty,
                // IncrementHeading(2) gives [1,1,1], and IncrementHeading(1) then gives [1,2,0].
                for (int i = subcounters.Count; i <= level; i++)
                {
                    subcounters.Add(1);
                }
            }
        }

        public int GetCounterNumber(int level)
        {
            if (subcounters.Count > level)
                return subcounters[level];
            else return 0;
        }

        /// <summary>
        /// This call can grow the list. Asking for level 2 on an empty counter stores [1,1,1] and
        /// returns "1.1.1".
        /// </summary>
        public string GetHeadingNumber(int level)
        {
            for (int i = subcounters.Count; i <= level; i++)
            {
                subcounters.Add(1);
            }

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i <= level; i++)
            {
                sb.Append(subcounters[i].ToString());
                if (i != level) sb.Append(".");
            }
            return sb.ToString();
        }

        public void Reset()
        {
            subcounters.Clear();
        }
    }
}
