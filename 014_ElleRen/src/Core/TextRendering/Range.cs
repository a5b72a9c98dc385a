/*
 * Holds a start index and a length as a mutable pair, stored as given with no check on sign or
 * bounds.
 */
using System;

using ElleRen.Core.TextRendering.Objects;

namespace ElleRen.Core.TextRendering
{
	public class Range
	{
		private int start;
		private int length;

		public int Start
		{
			get { return start; }
			set { start = value; }
		}

		public int Length
		{
			get { return length; }
			set { length = value; }
		}

		public Range(int start, int length)
		{
			this.start = start;
			this.length = length;
		}
	}
}
