/*
 * Holds the strings that mark comments in a language: starts of one-line comments, starts and ends
 * of bounded comments, and quote definitions. Each boundary carries a comment type and a flag for
 * whether it is kept for main parsing. Each Add method appends to its list and then re-sorts that
 * list so the longest markers come first.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits;

namespace ElleRen.Core.SourceCodeParsing.Definitions
{
	public class CommentBoundaryDefinition
	{
		public string Boundary { get; set; }
		public CommentType Type { get; set; }
		public bool PreserveToMainParsing { get; set; }

		public CommentBoundaryDefinition(string boundary, CommentType type, bool preserveToMainParsing)
		{
			Boundary = boundary;
			Type = type;
			PreserveToMainParsing = preserveToMainParsing;
		}
	}

	public class CommentDefinition
	{
		/// <summary>
		/// Kept sorted by boundary length, longest first, by AddOneLineCommentStart. Assigning
		/// through the setter skips that sorting.
		/// </summary>
		private List<CommentBoundaryDefinition> oneLineCommentStarts = new List<CommentBoundaryDefinition>();

		public List<CommentBoundaryDefinition> OneLineCommentStarts
		{
			get { return oneLineCommentStarts; }
			set { oneLineCommentStarts = value; }
		}

		private List<CommentBoundaryDefinition> boundedCommentStarts = new List<CommentBoundaryDefinition>();

		public List<CommentBoundaryDefinition> BoundedCommentStarts
		{
			get { return boundedCommentStarts; }
			set { boundedCommentStarts = value; }
		}

		private List<CommentBoundaryDefinition> boundedCommentEnds = new List<CommentBoundaryDefinition>();

		public List<CommentBoundaryDefinition> BoundedCommentEnds
		{
			get { return boundedCommentEnds; }
			set { boundedCommentEnds = value; }
		}

		private List<Quote> quotes = new List<Quote>();

		public List<Quote> Quotes
		{
			get { return quotes; }
			set { quotes = value; }
		}

		public void AddOneLineCommentStart(string boundary, CommentType type = CommentType.Standard, bool preserveToMainParsing = false)
		{
			oneLineCommentStarts.Add(new CommentBoundaryDefinition(boundary, type, preserveToMainParsing));
			// Sorting longest first means a caller scanning the list in order tries "///" before
			// "//". OrderByDescending is stable, so markers of equal length keep the order they
			// were added in. ToList creates a new list, so a reference taken earlier from the
			// getter will not show this addition. A null boundary throws here.
			oneLineCommentStarts = oneLineCommentStarts.OrderByDescending(x => x.Boundary.Length).ToList();
		}

		public void AddBoundedCommentEnd(string boundary, CommentType type = CommentType.Standard, bool preserveToMainParsing = false)
		{
			boundedCommentEnds.Add(new CommentBoundaryDefinition(boundary, type, preserveToMainParsing));
			// Uses the same longest-first, replace-the-list rule as the one-line starts.
			boundedCommentEnds = boundedCommentEnds.OrderByDescending(x => x.Boundary.Length).ToList();
		}

		public void AddBoundedCommentStart(string boundary, CommentType type = CommentType.Standard, bool preserveToMainParsing = false)
		{
			boundedCommentStarts.Add(new CommentBoundaryDefinition(boundary, type, preserveToMainParsing));
			// Uses the same longest-first, replace-the-list rule.
			boundedCommentStarts = boundedCommentStarts.OrderByDescending(x => x.Boundary.Length).ToList();
		}
	}
}
