/*
 * Holds three flags that BoundsCommand passes to an element's DoGripAction to control how a grip
 * drag resizes or places the element.
 */
namespace ElleRen.Core.Commands.Mementos
{
	public class ChangeBoundsSettings
	{
		private bool resizeSymmetrically;
		private bool resizePropotionally;
		private bool finalPosition;

		public bool ResizeSymmetrically
		{
			get { return resizeSymmetrically; }
			set { resizeSymmetrically = value; }
		}

		public bool ResizePropotionally
		{
			get { return resizePropotionally; }
			set { resizePropotionally = value; }
		}

		public bool FinalPosition
		{
			get { return finalPosition; }
			set { finalPosition = value; }
		}

		/// <summary>
		/// Leaves all three flags false.
		/// </summary>
		public ChangeBoundsSettings()
		{
		}

		public ChangeBoundsSettings(bool resizeSymmetrically, bool resizePropotionally, bool finalPosition)
		{
			this.resizeSymmetrically = resizeSymmetrically;
			this.resizePropotionally = resizePropotionally;
			this.finalPosition = finalPosition;
		}
	}

}
