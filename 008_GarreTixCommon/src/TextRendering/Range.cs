using System;

namespace GarreTix.Common.TextRendering
{
	#region Range class

	/// <summary>
	/// Defines a start and a length - like a specified subset of some set.
	/// </summary>
	public class Range
	{
		#region Private Fields

		private int start;
		private int length;

		#endregion

		#region Public Properties

		/// <summary>
		/// Start of range.
		/// </summary>
		public int Start
		{
			get { return start; }
			set { start = value; }
		}

		/// <summary>
		/// Length of range.
		/// </summary>
		public int Length
		{
			get { return length; }
			set { length = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="start">Start of range.</param>
		/// <param name="length">Length of range.</param>
		public Range(int start, int length)
		{
			this.start = start;
			this.length = length;
		}

		#endregion
	}

	#endregion
}
