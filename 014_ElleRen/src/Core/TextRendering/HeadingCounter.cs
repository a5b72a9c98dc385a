/*
 * Tracks hierarchical heading numbers with one counter per zero-based level. IncrementHeading
 * advances a level and zeroes every deeper one, and GetHeadingNumber joins levels 0 through the
 * requested one with dots. For example, incrementing levels 0, 1, 1 gives counters [1, 2] and
 * "1.2"; incrementing level 0 next gives [2, 0].
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ElleRen.Core.TextRendering;

namespace ElleRen.Core.TextRendering
{
	public class HeadingCounter
	{
		private List<int> subcounters = new List<int>();

		public void IncrementHeading(int level)
		{
			if (subcounters.Count > level)
			{
				// increment current heading
				subcounters[level]++;
				// reset subheadings
				for (int i = level + 1; i < subcounters.Count; i++)
					subcounters[i] = 0;
			}
			else
			{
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
			else
				return 0;
		}

		public string GetHeadingNumber(int level)
		{
			// Reading a number pads missing levels with 1, so this call can grow the list.
			for (int i = subcounters.Count; i <= level; i++)
			{
				subcounters.Add(1);
			}

			StringBuilder sb = new StringBuilder();

			for (int i = 0; i <= level; i++)
			{
				sb.Append(subcounters[i].ToString());
				
				if (i != level)
					sb.Append(".");
			}

			return sb.ToString();
		}

		public void Reset()
		{
			subcounters.Clear();
		}
	}
}
