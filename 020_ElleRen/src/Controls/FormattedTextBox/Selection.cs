/*
 * Tracks a text selection as an anchor (SelectionFrom) and an end (SelectionTo) that may lie in
 * either order. Length and start are derived from the two ends, and their setters move one end so
 * the selection keeps its direction.
 */
using System;

namespace ElleRen.Controls.FormattedTextBox
{
	public class Selection
	{
		int selectionFrom;
		int selectionTo;

		public int SelectionFrom
		{
			get { return this.selectionFrom; }
			set { this.selectionFrom = value; }
		}

		public int SelectionTo
		{
			get { return this.selectionTo; }
			set { this.selectionTo = value; }
		}

		public int SelectionLength
		{
			get
			{
				return Math.Abs(this.selectionFrom - this.selectionTo);
			}
			set
			{
				// Moves whichever end is greater, or SelectionFrom on a tie; e.g. from 8, to 3,
				// with length set to 2, gives from 5.
				if (this.selectionFrom < this.selectionTo)
				{
					this.selectionTo = this.selectionFrom + value;
				}
				else
				{
					this.selectionFrom = this.selectionTo + value;
				}
			}
		}

		private int SelectionStart
		{
			get
			{
				return Math.Min(this.selectionFrom, this.selectionTo);
			}

			set
			{
				if (this.selectionFrom < this.selectionTo)
				{
					int length = this.SelectionLength;
					this.selectionFrom = value;
					this.selectionTo = this.selectionFrom + length;
				}
				else
				{
					int length = this.SelectionLength;
					this.selectionTo = value;
					this.selectionFrom = this.selectionTo + length;
				}
			}
		}
	}
}
