using System.Linq;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Command working on paragraphs.
	/// </summary>
	public abstract class ParagraphCommand : Command, ITextEditorCommand, INonProjectCommand
	{
		#region Fields

		private int start;
		private int length;

		#endregion
		#region Abstract members

		/// <summary>
		/// Executes the command on a paragraph.
		/// </summary>
		protected abstract void ExecuteParagraphCommand(FormattedParagraph paragraph, int index);

		#endregion
		#region Virtual members

		/// <summary>
		/// Initializes the command parameters by the first paragraph in the specified range.
		/// </summary>
		protected virtual void InitializeByFirstParagraph(FormattedParagraph firstParagraph)
		{}

		#endregion
		#region Properties

		/// <summary>
		/// Reference to target.
		/// </summary>
		protected FormattedText Target
		{
			get { return (FormattedText)Parameter; }
		}

		/// <summary>
		/// Range start.
		/// </summary>
		public int Start
		{
			get { return start; }
		}

		/// <summary>
		/// Range length.
		/// </summary>
		public int Length
		{
			get { return length; }
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public ParagraphCommand(FormattedText target, int start, int length)
			: base(target)
		{
			this.start = start;
			this.length = length;
		}

		#endregion
		#region Overriden members

		/// <inheritdoc/>
		public override Command Execute()
		{
			// When no paragraph falls in the range, InitializeByFirstParagraph is not called and
			// no paragraph is changed.
			var paragraphs = Target.GetParagraphs(start, length);
			if (paragraphs.Count > 0)
				InitializeByFirstParagraph(paragraphs.FirstOrDefault());

			int i = 0;
			foreach (var paragraph in paragraphs)
			{
				// Each touched paragraph gets its position version raised before the subclass
				// changes it, so layout depending on it is recomputed.
				paragraph.IncreasePositionVersion();

				// The index passed is the paragraph's position within the range, starting at zero,
				// not its index in the whole text.
				ExecuteParagraphCommand(paragraph, i);
				i++;
			}

			return this;
		}

		#endregion
	}
}
