/*
 * Collects the RenderedParts calculated for one FormattedParagraph, in the order Add is called,
 * together with size and position version counters that it only stores.
 */
namespace GarreTix.Common.TextRendering
{
	/// <summary>
	/// This class aids in calculating the rendering of a particular paragraph.
	/// </summary>
	public class RenderedParagraph
	{
		#region Private Fields
		private List<RenderedPart> parts = new List<RenderedPart>();
		private FormattedParagraph paragraph;
		/// <summary>
		/// Both counters start at 0 and change only through their public setters.
		/// </summary>
		private int sizeVersion = 0;
		private int positionVersion = 0;
		#endregion

		#region Public Properties
		public FormattedParagraph Paragraph 
		{
			get => paragraph;
			set => paragraph = value;
		}

		public int SizeVersion
        {
			get => sizeVersion;
			set => sizeVersion = value;
		}

		public int PositionVersion
        {
			get => positionVersion;
			set => positionVersion = value;
		}

		public List<RenderedPart> Parts
        {
			get => parts;
			set => parts = value;
		}
		#endregion

		public RenderedParagraph(FormattedParagraph paragraph)
		{
			this.paragraph = paragraph;
		}

		public void Add(RenderedPart renderedPart)
        {
			parts.Add(renderedPart);
        }
	}
}
