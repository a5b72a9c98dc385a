/*
 * Holds rich text as an ordered list of paragraphs, each made of text parts that carry a style, an
 * optional inline object and a start index in one shared index space. Most edit and format methods
 * first split parts at the range bounds with SplitAtStartAndEnd, then pick the affected parts with
 * GetParts or GetParagraphs, then change or replace them. Inserts, deletes and appends keep
 * paragraph start indexes contiguous by shifting later paragraphs with Offset, and raise
 * TextChanged after notifying the owner. Version counters and WasChangedRendering tell layout and
 * the NativeText cache when to recompute. SaveToXml and LoadFromXml write and read the same
 * text/styles/definition/content element layout, with shared styles named by CompressTextStyles.
 */
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace ElleRen.Core.TextRendering
{
	[Serializable]
	public class FormattedText
	{
		/// <summary>
		/// Cached layouts of this text; ClearFormatting, ReplaceWith and InvalidateCache discard
		/// them.
		/// </summary>
		[NonSerialized]
		private List<RenderedTextCache> renderings = new List<RenderedTextCache>();
		/// <summary>
		/// Receives NotifyTextChanged on every change event; its own Owner also gets size-version
		/// bumps from IncreasePositionVersion and IncreaseSizeVersion.
		/// </summary>
		private IFormattedTextOwner owner;
		/// <summary>
		/// Bumped by IncreasePositionVersion; together with sizeVersion it decides whether the
		/// cached NativeText is stale.
		/// </summary>
		private int positionVersion;
		private int sizeVersion;
		/// <summary>
		/// Values of positionVersion and sizeVersion at the moment nativeText was last built.
		/// </summary>
		private int nativeTextPositionVersion;
		private int nativeTextSizeVersion;
		private string nativeText;
		private SizeF defaultSize = new SizeF(21F, 29.7F);
		public static readonly String NewLine = "\n";
		public static readonly String NewPage = "\f";
		public static readonly String Tab = "\t";
		/// <summary>
		/// Template that style setters copy when a part has no style of its own.
		/// </summary>
		private TextStyle defaultStyle = new TextStyle
		{
			FontName = ApplicationInfo.DefaultDocumentFontName,
			FontSize = ApplicationInfo.DefaultDocumentFontSize,
			TextBrush = new SolidTextBrush(Color.Black)
		};
		/// <summary>
		/// Set by most formatting methods to tell callers the rendering must be refreshed; this
		/// class never clears it.
		/// </summary>
		private bool wasChangedRendering;

		public List<RenderedTextCache> Renderings
		{
			get
			{
				return this.renderings;
			}
			set
			{
				this.renderings = value;
			}
		}

		public IFormattedTextOwner Owner
		{
			get
			{
				return this.owner;
			}
			set
			{
				this.owner = value;
			}
		}

		public int PositionVersion
		{
			get
			{
				return this.positionVersion;
			}
		}

		public int SizeVersion
		{
			get
			{
				return this.sizeVersion;
			}
		}

		public SizeF DefaultSize
		{
			get
			{
				return this.defaultSize;
			}
			set
			{
				this.defaultSize = value;
			}
		}

		public TextStyle DefaultStyle
		{
			get
			{
				return this.defaultStyle;
			}
			set
			{
				this.defaultStyle = value;
			}
		}

		/// <summary>
		/// Built on each read from the paragraphs, joined with Environment.NewLine.
		/// </summary>
		[Comparable(IsSummary = true)]
		public string Text
		{
			get
			{
				return GetPlainText();
			}
		}

		/// <summary>
		/// Gets the text without the text object markers. It also removes the trailing EOL.
		/// </summary>
		/// <value>The native text.</value>
		public string NativeText
		{
			get
			{
				// The cached string is rebuilt only when either version counter has moved since it
				// was last built; edits that bump neither keep the old string.
				if (this.positionVersion != this.nativeTextPositionVersion || this.sizeVersion != this.nativeTextSizeVersion)
				{
					this.nativeText = this.GetNativePlainText();
					this.nativeTextPositionVersion = this.positionVersion;
					this.nativeTextSizeVersion = this.sizeVersion;
				}
				return nativeText;
			}
		}

		public int Length
		{
			get
			{
				// A text with no paragraphs reports length 0 instead of reading First or Last on
				// an empty list.
				if (paragraphs.Count == 0)
				{
					return 0;
				}
				else
				{
					// Runs from the first paragraph's start to the last paragraph's ToIndex minus
					// one. Under the layout IsConsistent checks, each paragraph takes one index
					// after its parts, so this drops the index held by the final paragraph's end.
					return paragraphs.Last().ToIndex - paragraphs.First().FromIndex - 1;
				}
			}
		}

		public bool WasChangedRendering
		{
			get
			{
				return this.wasChangedRendering;
			}
			set
			{
				this.wasChangedRendering = value;
			}
		}

		public List<FormattedParagraph> Paragraphs
		{
			get
			{
				return this.paragraphs;
			}
		}

		private DocumentDefinition definition;

		public DocumentDefinition Definition
		{
			get { return definition; }
			set { definition = value; }
		}

		public Dictionary<string, TextStyle> UsedStyles
		{
			get
			{
				return this.usedStyles;
			}
		}

		/// <summary>
		/// Handlers receive the start index and the signed length of the change; appends report a
		/// start of -1 and deletions a negative length.
		/// </summary>
		public delegate void TextChangedEventHandler(object sender, TextChangeEventArgs e);
		[field: NonSerialized]
		public event TextChangedEventHandler TextChanged;

		/// <summary>
		/// The owner is told first, then the event handlers are called.
		/// </summary>
		protected virtual void OnTextChanged(TextChangeEventArgs e)
		{
			if (this.owner != null)
			{
				this.owner.NotifyTextChanged();
			}
			if (this.TextChanged != null)
			{
				this.TextChanged(this, e);
			}
		}

		public FormattedText()
		{
			// Every instance starts with one paragraph holding one empty, unstyled part, so the
			// append and insert paths always find a last part.
			this.renderings = new List<RenderedTextCache>();
			SetTextWithDefaultFormatting("");//always add an empty text with initial format
		}

		public FormattedText(string text)
			: this()
		{
			// Replaces the placeholder paragraph from the default constructor with a paragraph
			// holding the given string in one unstyled part.
			SetTextWithDefaultFormatting(text);
		}

		public FormattedText(FormattedText text)
			: this()
		{
			if (text != null)
			{
				// A null source leaves only the empty placeholder paragraph.
				ReplaceWith(text);
			}
		}

		public FormattedText(TextPart part)
			: this()
		{
			AppendTextPart(part);
		}

		/// <summary>
		/// Creates the Formatted text from parts and assumes that they belong to a single paragraph.
		/// </summary>
		/// <param name="paragraphParts"></param>
		public FormattedText(List<TextPart> paragraphParts)
			: this()
		{
			// Each part is appended at the current end, so all parts land in the same last
			// paragraph unless one of them is a line break.
			foreach (var part in paragraphParts)
			{
				AppendTextPart(part);
			}
		}

		public FormattedText(List<FormattedParagraph> paragraphs)
			: this()
		{
			// Throws away the placeholder paragraph from this(), so the result has exactly the
			// copied paragraphs, each based on the previous one's ToIndex.
			this.paragraphs = new List<FormattedParagraph>(paragraphs.Count);
			foreach (var paragraph in paragraphs)
			{
				AppendCopiedParagraph(paragraph);
			}
		}

		/// <summary>
		/// Assigns the given style object itself to every part in the range, so those parts share
		/// one instance; SetColor and similar methods make a copy per part instead.
		/// </summary>
		public void SetTextStyle(int start, int length, TextStyle style)
		{
			if (start < 0 || length < 0)
			{
				throw new ArgumentException("Start and length cannot be negative numbers.");
			}
			// Splitting first makes the range fall exactly on part bounds, so the style does not
			// spill past it.
			SplitAtStartAndEnd(start, length);

			foreach (TextPart addedPart in GetParts(start, length))
			{
				addedPart.Style = style;
			}
		}

		/// <summary>
		/// Returns parts in given range.
		/// </summary>
		/// <param name="start"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		public List<TextPart> GetParts(int start, int length)
		{
			// Keeps parts that overlap the half-open range [start, start + length). For start 2
			// and length 3, a part at 4 of length 2 is kept (6 > 2 and 4 < 5) but a part starting
			// at 5 is not. Zero-length parts at start and a zero-length range both match nothing
			// unless a part strictly spans start.
			return paragraphs.SelectMany(paragraph => paragraph.Parts.Where(part => part.FromIndex + part.Length > start && part.FromIndex < start + length)).ToList();
		}

		public List<FormattedParagraph> GetParagraphs(int start, int length)
		{
			// The end test is inclusive, so a paragraph starting exactly at start + length is also
			// returned.
			return paragraphs.Where(y => y.ToIndex > start && y.FromIndex <= start + length).ToList();
		}

		public void SetColor(int start, int length, Color color)
		{
			if (start < 0 || length < 0)
			{
				throw new ArgumentException("Start and length cannot be negative numbers.");
			}
			SplitAtStartAndEnd(start, length);

			List<TextPart> neededParts = GetParts(start, length);

			SolidTextBrush textBrush = new SolidTextBrush(color);
			foreach (var part in neededParts)
			{
				if (part.Style == null)
				{
					// A part with no style gets a copy of the default style; a styled part gets a
					// copy of its own, so other parts sharing that style object keep their color.
					part.Style = new TextStyle(this.defaultStyle) { TextBrush = textBrush };
				}
				else
				{
					part.Style = new TextStyle(part.Style) { TextBrush = textBrush };
				}
			}
		}

		/// <summary>
		/// Finds the paragraph whose range holds index (ToIndex inclusive) and asks only that
		/// paragraph; the first matching paragraph decides.
		/// </summary>
		private bool ContainsPartWithStartIndex(int index)
		{
			foreach (var paragraph in paragraphs)
			{
				if (index >= paragraph.FromIndex && index <= paragraph.ToIndex)
				{
					return paragraph.ContainsPartWithStartIndex(index);
				}
			}
			return false;
		}

		/// <summary>
		/// Inserts newPart after the last part of the paragraph at index that starts before index,
		/// or at the front if none does. When index is in no paragraph, the first paragraph is
		/// used.
		/// </summary>
		private void AddPart(int index, TextPart newPart)
		{
			var paragraph = GetParagraph(index);
			if (paragraph == null)
			{
				paragraph = paragraphs.First();
			}

			// Walks backward so the first hit is the part that directly precedes index.
			for (int i = paragraph.Parts.Count - 1; i >= 0; i--)
			{
				if (paragraph.Parts[i].FromIndex < index)
				{
					if (i > 0)
					{
						// The neighbours of the insert point get their size version bumped so
						// their layout is measured again.
						paragraph.Parts[i - 1].IncreaseSizeVersion();
					}
					if (i < paragraph.Parts.Count)
					{
						paragraph.Parts[i].IncreaseSizeVersion();
					}
					paragraph.Insert(i + 1, newPart);
					newPart.IncreaseSizeVersion();
					return;
				}
			}
			if (paragraph.Parts.Count > 0)
			{
				paragraph.Parts[0].IncreaseSizeVersion();
			}

			paragraph.Insert(0, newPart);
			newPart.IncreaseSizeVersion();
			// Only the insert-at-front path sets this flag.
			this.wasChangedRendering = true;
		}

		private FormattedParagraph GetParagraph(int index)
		{
			foreach (var paragraph in paragraphs)
			{
				// ToIndex is exclusive here, unlike GetPartAt and ContainsPartWithStartIndex; an
				// index at a paragraph's ToIndex finds nothing from that paragraph.
				if (paragraph.FromIndex <= index && paragraph.ToIndex > index)
				{
					return paragraph;
				}
			}
			return null;
		}

		private void SplitAt(int position)
		{
			var paragraph = GetParagraph(position);
			if (paragraph == null)
			{
				// Positions outside every paragraph are left as they are.
				return;
			}
			paragraph.SplitAt(position);
		}

		public void InsertText(FormattedText formattedText, int index)
		{
			// Inserting an empty text or this text into itself does nothing.
			if (formattedText.Length == 0)
			{
				return;
			}

			if (formattedText == this)
			{
				return;
			}
			if (index < 0)
			{
				index = 0;
			}
			if (paragraphs.Count == 0)
			{
				//very exceptional situation
				SetTextWithDefaultFormatting("");
			}
			SplitAt(index);

			// A one-paragraph source is spliced in part by part, each copy placed after the one
			// before. Inserting parts of lengths 2 and 3 at 10 adds them at 10 and 12.
			if (formattedText.paragraphs.Count == 1) //inserting a text without the end of paragraph
			{
				int curIndex = index;
				foreach (TextPart part in formattedText.paragraphs.First().Parts)
				{
					AddPart(curIndex, new TextPart(part, null));
					curIndex = curIndex + part.Length;
				}
			}
			else
			{
				// Splits the target paragraph at index and gets the list position of its head. The
				// source's first paragraph joins the head, its later paragraphs are inserted after
				// it, and its last paragraph then absorbs the split-off tail. Inserting "X\nY"
				// into "abcd" at 2 gives "ab"|"cd", then "abX"|"cd", then "abX"|"Y"|"cd", and
				// finally "abX"|"Ycd".
				int iParagraph = CreateNewParagraphFrom(index);
				FormattedParagraph firstSplitParagraph = new FormattedParagraph(this, formattedText.paragraphs.First());
				paragraphs[iParagraph].MergeWith(firstSplitParagraph);
				iParagraph++;
				foreach (var paragraph in formattedText.paragraphs.Skip(1))
				{
					var newParagraph = new FormattedParagraph(this, paragraph);
					this.InsertParagraph(iParagraph, newParagraph);
					iParagraph++;
				}
				//add the unfinished text part from that paragraph
				if (iParagraph < paragraphs.Count)
				{
					// Merging two paragraphs removes one paragraph end, so the following
					// paragraphs move back by one index.
					paragraphs[iParagraph - 1].MergeWith(paragraphs[iParagraph]);
					paragraphs[iParagraph - 1].OffsetNextParagraphs(-1);
					paragraphs.RemoveAt(iParagraph);
				}
			}
		}

		/// <summary>
		/// Used only for root level parts like text objects
		/// </summary>
		/// <param name="key"></param>
		private void RemovePart(int key)
		{
			// Disposes and removes only the first part found with that start index, searching
			// paragraphs in order.
			foreach (var paragraph in this.paragraphs)
			{
				var part = paragraph.TryGetPartWithStartIndex(key);
				if(part != null)
				{
					part.Dispose();
					paragraph.Remove(part);
					return;
				}
			}
		}

		/// <summary>
		/// Inserts the text.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="index">The index.</param>
		public void InsertText(string text, int index)
		{
			// Line breaks are normalised to "\n" before any split test.
			text = text.Replace(Environment.NewLine, NewLine);
			// A bare line break, or a line break followed by a page break, goes through
			// InsertSingleParagraphText as one unit. Any other text containing "\n" is inserted
			// piece by piece.
			if (text != NewLine && text != NewLine + NewPage && text.Contains(NewLine))
			{
				// This local array shadows the paragraphs field for the rest of the branch.
				var paragraphs = text.Split(new string[] { NewLine }, StringSplitOptions.None);

				int curIndex = index;

				var lastParagraph = paragraphs.Last();
				foreach (var paragraph in paragraphs)
				{
					// For "a\nb" at 5: "a" goes in at 5, the break at 6 and "b" at 7, each break
					// making a new paragraph.
					InsertSingleParagraphText(paragraph, curIndex);
					curIndex += paragraph.Length;
					//not add space break at the end of last paragraph
					if (lastParagraph != paragraph)
					{
						InsertSingleParagraphText(NewLine, curIndex);
						curIndex++;
					}
				}
			}
			else
			{
				InsertSingleParagraphText(text, index);
			}
		}

		private void InsertSingleParagraphText(string text, int index)
		{
			if (text == null || text.Length == 0)
			{
				return;
			}

			// The index is clamped to [0, Length].
			if (index <= 0)
			{
				index = 0;
			}
			if (index > this.Length)
			{
				index = this.Length;
			}

			if (text != FormattedText.NewLine && text != FormattedText.NewLine + FormattedText.NewPage)
			{
				TextPart beforePart = GetPartAtIndexForTextAppend(index);
				bool addedInMiddleOfTextPart = false;
				// Line-break and page-break parts are never the target of an in-place text insert.
				if (beforePart != null && beforePart.Type != TextPartType.LineBreak && beforePart.Type != TextPartType.PageBreak)
				{
					// When the part at index is an object or a non-plain part, a new empty text
					// part is made right after it (index inside or past it) or right before it
					// (index at its start). The text then goes next to the object, not into it.
					if (beforePart.Type != TextPartType.Text || beforePart.InlineObject != null)
					{
						var paragraph = beforePart.Paragraph;
						if (index > beforePart.FromIndex)
						{
							index = beforePart.FromIndex + beforePart.Length;
						}
						else
						{
							index = beforePart.FromIndex;
						}
						// The constructor is given the offset relative to the paragraph's
						// BaseIndex.
						beforePart = new TextPart("", index - beforePart.Paragraph.BaseIndex, beforePart.Style);
						beforePart.Paragraph = paragraph;
						addedInMiddleOfTextPart = true;
					}
				}
				if (beforePart == null)
				{
					// No part was found; at index 0 the text becomes a new first part styled like
					// the current first part, otherwise it is appended with the last part's style
					// or the default style.
					if (index == 0 && paragraphs.Count > 0)
					{
						var firstPart = GetPartByStartIndex(0);
						beforePart = new TextPart(text, index, firstPart.Style);
						beforePart.Paragraph = firstPart.Paragraph;
						AddPart(index, beforePart);
					}
					else
					{
						TextPart lastTextPart = GetLastTextPart();
						if (lastTextPart != null)
						{
							AppendText(text, lastTextPart.Style);
						}
						else
						{
							AppendText(text, defaultStyle);
						}
					}
				}
				else
				{
					if (beforePart.Type == TextPartType.Text)
					{
						// Builds a replacement part with the text spliced in at the offset inside
						// the part. Inserting "X" at 7 into a part starting at 5 with text "abcd"
						// gives "abXcd".
						beforePart = new TextPart(beforePart, beforePart.Paragraph, beforePart.Text.Insert(index - beforePart.FromIndex, text));
						if (addedInMiddleOfTextPart)
						{
							// A synthesized empty part is not in any paragraph yet, so it is added
							// before the replacement step below.
							AddPart(index, beforePart);
						}
					}
					else
					{
						// Next to a break part, the new text takes the style of the part after
						// index (or at index), else the default style.
						TextStyle style = defaultStyle;
						var afterPart = GetPartAt(index + 1);
						if (afterPart == null)
						{
							afterPart = GetPartAt(index);
						}
						if (afterPart != null)
						{
							style = afterPart.Style;
						}
						if (beforePart.FromIndex < index)
						{
							index = beforePart.FromIndex + beforePart.Length;
						}
						beforePart = new TextPart(text, index, style);
						AddPart(index, beforePart);
					}

					// Looks up the part now registered at the new part's start, swaps beforePart
					// in for it and disposes the one taken out.
					var newPart = GetPartByStartIndex(beforePart.FromIndex);
					newPart.Paragraph.Replace(newPart, beforePart);
					newPart.Dispose();
					OnTextChanged(new TextChangeEventArgs(index, text.Length));
				}
			}

			// A bare line break splits the paragraph at index.
			if (text == NewLine)
			{
				CreateNewParagraphFrom(index);
			}

			if (text == FormattedText.NewLine + FormattedText.NewPage)
			{
				CreateNewParagraphFrom(index);
				var part = GetPartAt(index);

				// Splits first, then adds a page-break part at the end of the paragraph holding
				// index.
				part.Paragraph.Add(new TextPart("\f", part.Paragraph.Length - 1, TextPartType.PageBreak, null, part.Style));
			}
		}

		public void AppendEmptyParagraph(ParagraphDefinition definition)
		{
			FormattedParagraph newParagraph = new FormattedParagraph(this);
			newParagraph.Definition = new ParagraphDefinition(definition);
			// Requires at least one paragraph, since the new paragraph's empty part copies the
			// style of the very last part.
			TextPart emptyTextPart = new TextPart("", 0, this.GetLastTextPart().GetStyleCopy());
			newParagraph.Add(emptyTextPart);
			AddParagraph(newParagraph);
		}

		/// <summary>
		/// Splits the paragraph from the index and returns the end paragraph index
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
		private int CreateNewParagraphFrom(int index)
		{
			// When index lies outside every paragraph, the last paragraph's list position is used.
			FormattedParagraph paragraph = GetParagraph(index);
			int paragraphIndex = paragraphs.Count - 1;
			if (paragraph != null)
			{
				paragraphIndex = paragraphs.IndexOf(paragraph);
			}
			SplitAt(index);
			List<TextPart> parts = new List<TextPart>();
			if(paragraph != null)
			{
				// The parts from index to the paragraph end, after the split, are the ones that
				// move.
				parts = paragraph.GetParts(index, paragraph.ToIndex - index);
			}
			// Nothing to move: an empty paragraph is made with a copy of the current (or last)
			// paragraph's definition. It goes after the current paragraph when index is the
			// paragraph's last position, otherwise in front of it.
			if (paragraph == null || parts.Count == 0)
			{
				var ownerParagraph = paragraph ?? GetLastTextPart().Paragraph;
				var newParagraph = new FormattedParagraph(this);
				newParagraph.Definition = new ParagraphDefinition(ownerParagraph.Definition);
				TextPart textPart = new TextPart("", 0, null);
				newParagraph.Add(textPart);

				if (paragraph == null || paragraph.ToIndex == index + 1)
				{
					InsertParagraph(paragraphIndex + 1, newParagraph);
				}
				else
				{
					InsertParagraph(paragraphIndex, newParagraph);
				}
			}
			else
			{
				// The tail parts move into a new paragraph that keeps the source paragraph's
				// definition.
				var newParagraph = FormattedParagraph.MovePartsToNewParagraph(this, parts, paragraph.Definition);
				if (index == 0)
				{
					// Splitting at index 0 also puts an empty paragraph first, styled like the
					// first moved part. The original paragraph is dropped if this leaves it empty
					// or holding only one zero-length part.
					var newEmptyParagraph = new FormattedParagraph(this);
					newEmptyParagraph.Definition = new ParagraphDefinition(newParagraph.Definition);
					TextPart textPart = new TextPart("", 0, parts.First().Style);
					newEmptyParagraph.Add(textPart);
					InsertParagraph(0, newEmptyParagraph);
					if (paragraph.IsEmpty() || paragraph.Parts.Count == 1 && paragraph.Parts[0].Length == 0)
					{
						RemoveParagraph(paragraph);
					}
				}

				InsertParagraph(paragraphIndex + 1, newParagraph);
			}
			// Returns the list position the original paragraph had when the method started.
			return paragraphIndex;
		}

		public void AddParagraph(FormattedParagraph paragraph)
		{
			int index = 0;
			if (paragraphs.Count > 0)
			{
				// A new paragraph starts at the previous paragraph's ToIndex, or at 0 for the
				// first one.
				index = paragraphs[paragraphs.Count - 1].ToIndex;
			}
			paragraph.Owner = this;
			paragraph.BaseIndex = index;
			this.paragraphs.Add(paragraph);
		}

		/// <summary>
		/// The new paragraph starts at the previous paragraph's ToIndex. Every later paragraph is
		/// then shifted by how far the new paragraph's ToIndex passes the old start of the slot it
		/// took. With the previous ToIndex at 3 and the new paragraph ending at 6, later paragraphs
		/// move forward by 3.
		/// </summary>
		public void InsertParagraph(int index, FormattedParagraph paragraph)
		{
			int joinIndex = -1;
			if(index < paragraphs.Count)
			{
				joinIndex = paragraphs[index].FromIndex;
			}
			int paragraphJoinBaseModdified = 0;
			if (index > 0)
			{
				paragraphJoinBaseModdified = paragraphs[index - 1].ToIndex;
			}

			paragraph.Owner = this;
			paragraph.BaseIndex = paragraphJoinBaseModdified;

			this.paragraphs.Insert(index, paragraph);

			if (joinIndex != -1)
			{
				int diff = paragraph.ToIndex - joinIndex;
				if(diff != 0)
				{
					for (int i = index + 1; i < paragraphs.Count; i++)
					{
						paragraphs[i].Offset(diff);
					}
				}
			}
		}

		public void RemoveParagraph(int index)
		{
			// Later paragraphs move back by the removed paragraph's Length.
			int paragraphLength = paragraphs[index].Length;
			paragraphs.RemoveAt(index);
			int height = -paragraphLength;
			for (int i = index; i < paragraphs.Count; i++)
			{
				paragraphs[i].Offset(height);
			}
		}

		/// <summary>
		/// The paragraph must be in the list; IndexOf returns -1 otherwise.
		/// </summary>
		public void RemoveParagraph(FormattedParagraph paragraph)
		{
			var index = paragraphs.IndexOf(paragraph);
			RemoveParagraph(index);
		}

		public void RemoveParagraphRange(int index, int count)
		{
			// The span removed runs from the first paragraph's start to the last one's ToIndex;
			// later paragraphs move back by that amount.
			int paragraphLength = paragraphs[index + count - 1].ToIndex - paragraphs[index].FromIndex;
			paragraphs.RemoveRange(index, count);
			int height = -paragraphLength;
			for (int i = index; i < paragraphs.Count; i++)
			{
				paragraphs[i].Offset(height);
			}
		}

		/// <summary>
		/// Collects the parts from the part at index to the end of its paragraph, stopping early at
		/// a part linked to another paragraph.
		/// </summary>
		private List<TextPart> GetParagraphFrom(int index)
		{
			TextPart part = GetPartAt(index);
			if (part == null)
			{
				return new List<TextPart>();
			}
			FormattedParagraph paragraph = part.Paragraph;
			int indexOfPart = paragraph.Parts.IndexOf(part);
			List<TextPart> tempList = new List<TextPart>();
			for (int i = indexOfPart; i < part.Paragraph.Parts.Count; i++)
			{
				if (paragraph.Parts[i].Paragraph != paragraph)
				{
					break;
				}
				tempList.Add(paragraph.Parts[i]);
			}
			return tempList;
		}

		/// <summary>
		/// Exact start match; when a zero-length part shares its start with the next part, the one
		/// earlier in paragraph order is returned.
		/// </summary>
		public TextPart GetPartByStartIndex(int charIndex)
		{
			foreach (FormattedParagraph paragraph in paragraphs)
			{
				foreach (TextPart part in paragraph.Parts)
				{
					if (part.FromIndex == charIndex)
					{
						return part;
					}
				}
			}
			return null;
		}

		public TextPart GetNextPartFrom(int charIndex)
		{
			foreach (FormattedParagraph paragraph in paragraphs)
			{
				foreach (TextPart part in paragraph.Parts)
				{
					if (part.FromIndex >= charIndex)
					{
						return part;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Uses the first paragraph whose inclusive range holds the index; at a shared boundary
		/// that is the earlier paragraph.
		/// </summary>
		public TextPart GetPartAt(int charIndex)
		{
			foreach (var paragraph in paragraphs)
			{
				if (charIndex >= paragraph.FromIndex && charIndex <= paragraph.ToIndex)
				{
					return paragraph.GetPartAt(charIndex);
				}
			}
			return null;
		}

		public TextPart InsertMarkedText(string text, InlineObject obj, int index, MarkedType type)
		{
			if (text == null)
			{
				// Null text is treated as empty, and the index is clamped to [0, Length].
				text = "";
			}
			if (index <= 0)
			{
				index = 0;
			}
			if (index > this.Length)
			{
				index = this.Length;
			}


			if (paragraphs.Count == 0)
			{
				SetTextWithDefaultFormatting("");//always add an empty text with initial format
			}
			// Splitting ensures the marked part lands on a part boundary.
			SplitAt(index);
			var afterPart = GetPartAt(index);
			if (afterPart == null)
			{
				afterPart = GetNearestPartAt(index);
			}

			// The marked part copies the style of the part it is placed next to and is tied to
			// that part's paragraph before AddPart reads FromIndex.
			var newPart = new TextPart(text, index - afterPart.Paragraph.BaseIndex, GetPartTypeFromMarkedType(type), obj, afterPart.GetStyleCopy());
			newPart.Paragraph = afterPart.Paragraph;
			AddPart(newPart.FromIndex, newPart);

			OnTextChanged(new TextChangeEventArgs(index, text.Length));

			return newPart;
		}

		private TextPartType GetPartTypeFromMarkedType(MarkedType type)
		{
			switch (type)
			{
				case MarkedType.Body:
					return TextPartType.Marked;
				case MarkedType.Start:
					return TextPartType.MarkedStart;
				case MarkedType.End:
					return TextPartType.MarkedEnd;
				// Values not listed are treated as Body.
				default:
					return TextPartType.Marked;
			}
		}

		private TextPart GetOrCreateTextPartAt(int index)
		{
			TextPart part = GetPartAt(index);
			// A non-text part gets a new empty text part right after it, which is returned
			// instead.
			if (part.Type != TextPartType.Text)
			{
				var plainPart = new TextPart("", part.FromIndex + part.Length, part.Style);
				this.AddPart(plainPart.FromIndex, plainPart);
				return plainPart;
			}
			return part;
		}

		/// <summary>
		/// Inserts text object to given location by spliting all text.
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="index"></param>
		public TextPart InsertObject(InlineObject obj, int index)
		{
			if (index <= 0)
			{
				index = 0;
			}
			SplitAt(index);
			var prevPart = GetNearestPartAt(index);
			// The object occupies one space character in a plain text part. Its bounds start at
			// its own size, and obj.Container points back to the part.
			TextPart newPart = new TextPart(" ", index, TextPartType.Text, obj, prevPart.GetStyleCopy());
			newPart.RelativeBounds = new RectangleF(0,0, obj.Size.Width, obj.Size.Height);

			AddPart(index, newPart);

			obj.Container = newPart;
			OnTextChanged(new TextChangeEventArgs(index, 1));

			return newPart;
		}

		/// <summary>
		/// Like GetPartAt, but it falls back to the paragraph's last part, and then to the text's
		/// last part, instead of returning null.
		/// </summary>
		private TextPart GetNearestPartAt(int charIndex)
		{
			foreach (var paragraph in paragraphs)
			{
				if (charIndex >= paragraph.FromIndex && charIndex <= paragraph.ToIndex)
				{
					TextPart result = paragraph.GetPartAt(charIndex);
					if (result == null)
					{
						return paragraph.Parts.Last();
					}
					return result;
				}
			}
			return GetLastTextPart();
		}

		/// <summary>
		/// Gets the part at the index for appending text.
		/// </summary>
		/// <param name="index">The charIndex.</param>
		/// <returns></returns>
		public TextPart GetPartAtIndexForTextAppend(int index)
		{

			if (paragraphs.Count == 0)
			{
				return null;
			}

			// Among paragraphs whose inclusive range holds the index, the one with the largest
			// ToIndex wins, so at a shared boundary the later paragraph is chosen.
			FormattedParagraph valueParagraph = paragraphs.Where(x => x.FromIndex <= index && x.ToIndex >= index).OrderByDescending(x => x.ToIndex).FirstOrDefault();

			if (valueParagraph == null)
			{
				// Past all paragraphs, the last paragraph is used.
				valueParagraph = paragraphs.Last();
			}

			TextPart result = valueParagraph.GetPartAt(index);
			if (result == null)
			{
				return valueParagraph.Parts.Last();
			}

			return result;
		}

		private TextPart GetTextPartAtIndex(int index)
		{
			// Only parts of type Text are considered, ordered by start within each paragraph.
			IEnumerable<TextPart> textParts = paragraphs.SelectMany(p => p.Parts.Where(x => x.Type == TextPartType.Text).OrderBy(x => x.FromIndex));
			if (textParts.Count() == 0)
			{
				return null;
			}
			if (textParts.Count() == 1)
			{
				return textParts.First();
			}
			// At or past the end, the last text part is returned.
			if (index >= Length)
			{
				return textParts.Last();
			}
			return textParts.FirstOrDefault(x => x.FromIndex <= index && x.FromIndex + x.Length > index);
		}

		public DeletedText DeleteText(int start, int length)
		{
			// Nothing is done for length 0 and null is returned. Otherwise start is raised to 0
			// and the range is cut to end at Length.
			if (length == 0)
			{
				return null;
			}
			if (start < 0)
			{
				start = 0;
			}
			if (start + length > this.Length)
			{
				length = this.Length - start;
				if (length < 0)
				{
					start = this.Length;
					length = 0;
				}
			}

			// Splitting at both ends lets whole parts be removed. Paragraphs are collected before
			// any removal so their list is fixed.
			SplitAtStartAndEnd(start, length);
			List<FormattedParagraph> paragraphs = GetParagraphs(start, length);

			FormattedText removedText = null;
			var beforeParagraph = GetParagraph(start);
			// When the end lies beyond every paragraph, the last paragraph is the one the start
			// paragraph joins.
			var afterParagraph = GetParagraph(start + length) ?? this.paragraphs.Last();

			List<TextPart> partsBefore = beforeParagraph.GetParts(start, length);
			List<TextPart> partsAfter = afterParagraph.GetParts(start, length);
			if (partsBefore.Count + partsAfter.Count > 0)
			{
				// The copy is taken before removal and returned inside DeletedText.
				removedText = Substring(start, length);

				// Removal goes from the highest start index down, so each remaining key is looked
				// up before anything after it changes.
				foreach (var part in partsAfter.OrderByDescending(x => x.FromIndex))
				{
					RemovePart(part.FromIndex);
				}

				if (beforeParagraph != afterParagraph)
				{
					foreach (var part in partsBefore.OrderByDescending(x => x.FromIndex))
					{
						RemovePart(part.FromIndex);
					}
				}

				// Paragraphs lying fully inside the range are removed from the back, leaving the
				// two boundary paragraphs.
				for (int paragraphIndex = paragraphs.Count - 1; paragraphIndex >= 0; paragraphIndex--)
				{
					var paragraph = paragraphs[paragraphIndex];
					if (paragraph != beforeParagraph && paragraph != afterParagraph)
					{
						RemoveParagraph(paragraph);
					}
				}
				OnTextChanged(new TextChangeEventArgs(start, -length));
			}

			if (beforeParagraph != afterParagraph)
			{
				// The boundary paragraphs are joined into one, and later paragraphs move back by
				// the one removed paragraph end.
				beforeParagraph.MergeWith(afterParagraph);
				afterParagraph.OffsetNextParagraphs(-1);
				this.paragraphs.Remove(afterParagraph);
			}

			DeleteEmptyParagraphs(paragraphs);

			return new DeletedText(removedText, start, length);
		}

		private void DeleteEmptyParagraphs(List<FormattedParagraph> paragraps)
		{
			// Empty paragraphs are removed from the end backward, but the last remaining one is
			// always kept.
			for (int i = paragraphs.Count - 1; i >= 0; i--)
			{
				if (paragraphs[i].IsEmpty())
				{
					if (paragraphs.Count == 1)
					{
						//one empty paragraph remaining, don't delete it
						break;
					}
					paragraphs.RemoveAt(i);
				}
			}
		}

		public void Normalize()
		{
			if (paragraphs.Count == 0)
			{
				return;
			}
			foreach (var paragraph in paragraphs)
			{
				// Merging runs over all paragraphs before whitespace splitting starts.
				paragraph.MergePartsWithSameFormat();
			}
			foreach (var paragraph in paragraphs)
			{
				paragraph.SplitByWhitespaces();
			}
		}

		public void SetFont(int start, int length, Font font)
		{
			SplitAtStartAndEnd(start, length);

			foreach (var part in GetParts(start, length))
			{
				if (part.Style == null)
				{
					part.Style = new TextStyle(this.defaultStyle) { Font = font};
				}
				else
				{
					// The copy is changed rather than the shared style object.
					part.Style = new TextStyle(part.Style);
					part.Style.Font = font;
				}
			}
			this.wasChangedRendering = true;
		}

		public void SetAlignment(int start, int length, HorizontalAlignment alignment)
		{
			// Every overlapping paragraph gets its position version bumped, then the alignment is
			// set on its existing definition object.
			List<FormattedParagraph> paragraphsForModification = GetParagraphs(start, length);
			foreach(var paragraph in paragraphsForModification)
			{
				paragraph.IncreasePositionVersion();
			}
			foreach (var paragraph in paragraphsForModification)
			{
				paragraph.Definition.HorizontalAlignment = alignment;
			}
			this.wasChangedRendering = true;
		}

		public void SetStyle(int start, int length, IFormattedTextStyle style)
		{
			// Dispatches on the runtime type; styles of any other kind are ignored.
			if (style is ParagraphStyle)
			{
				SetParagraphStyle(start, length, (ParagraphStyle) style);
			}
			else if (style is TextStyle)
			{
				SetTextStyle(start, length, (TextStyle)style);
			}
		}

		private void SetParagraphStyle(int start, int length, ParagraphStyle style)
		{
			List<FormattedParagraph> paragraphsForModification = GetParagraphs(start, length);
			foreach (var paragraph in paragraphsForModification)
			{
				paragraph.IncreasePositionVersion();
			}
			foreach (var paragraph in paragraphsForModification)
			{
				// Each paragraph gets its own copy of the style. The parts lose their own styles
				// and get a size-version bump so they are measured again.
				paragraph.Definition.Style = new ParagraphStyle(style);
				foreach (var part in paragraph.Parts)
				{
					part.Style = null;
					part.IncreaseSizeVersion();
				}
			}
			this.wasChangedRendering = true;
		}

		public void SetBackground(int start, int length, Color color)
		{
			SplitAtStartAndEnd(start, length);

			List<TextPart> neededParts = GetParts(start, length);

			SolidTextBrush textBrush = new SolidTextBrush(color);
			foreach (var part in neededParts)
			{
				if (part.Style == null)
				{
					part.Style = new TextStyle(this.defaultStyle) { BackgroundBrush = textBrush };
				}
				else
				{
					part.Style = new TextStyle(part.Style) { BackgroundBrush = textBrush };
				}
			}
			this.wasChangedRendering = true;
		}

		public void SetBackground(int start, int length, TextBrush textBrush)
		{
			SplitAtStartAndEnd(start, length);

			foreach (TextPart part in GetParts(start, length))
			{
				if (part.Style == null)
				{
					part.Style = new TextStyle(this.defaultStyle) { BackgroundBrush = textBrush };
				}
				else
				{
					part.Style = new TextStyle(part.Style) { BackgroundBrush = textBrush };
				}
			}
			this.wasChangedRendering = true;
		}

		public void AppendText(string text, TextStyle style)
		{
			if (text == null)
			{
				text = "";
			}
			if (paragraphs.Count == 0)
			{
				SetTextWithDefaultFormatting("");//always add an empty text with initial format
			}

			// A bare line break starts a new paragraph at the end instead of adding a part.
			if (text == FormattedText.NewLine)
			{
				CreateNewParagraphFrom(this.Length);
			}
			else
			{
				TextPart lastPart = GetLastTextPart();
				// The end of the last part is where the new part goes.
				int index = lastPart.FromIndex + lastPart.Length;
				// A zero-length part already at that point, such as the placeholder from the
				// constructor, is removed first. On a new text, appending "hi" removes the empty
				// part at 0 and adds "hi" at 0.
				if (ContainsPartWithStartIndex(index) && GetPartByStartIndex(index).Length == 0)
				{
					RemovePart(index);
				}

				AddPart(index, new TextPart(text, index, style));
			}
			// A start of -1 marks the change as an append.
			OnTextChanged(new TextChangeEventArgs(-1, text.Length));
		}

		public TextPart AppendObject(InlineObject obj)
		{
			return AppendObject(obj, " ", TextPartType.Text);
		}

		public TextPart AppendObject(InlineObject obj, string objText, TextPartType type)
		{
			TextPart lastPart = GetLastTextPart();
			int index = lastPart.FromIndex + lastPart.Length;

			// The object's part copies the last part's style and takes the object's size.
			TextPart newPart = new TextPart(objText, index, type, obj, lastPart.GetStyleCopy());
			obj.Container = newPart;
			AddPart(index, newPart);
			newPart.Size = new SizeF(obj.Size.Width, obj.Size.Height);

			OnTextChanged(new TextChangeEventArgs(-1, objText.Length));
			return newPart;
		}


		public void AppendText(FormattedText formattedText, bool appendToLastParagraph = true)
		{
			TextPart lastPart = GetLastTextPart();

			// The source's first paragraph continues the current last paragraph, and its other
			// paragraphs are added as copies. With false, every source paragraph becomes a new
			// paragraph.
			if (appendToLastParagraph)
			{
				var firstParagraph = formattedText.paragraphs.FirstOrDefault();
				if (firstParagraph != null)
				{
					var lastParagraph = lastPart.Paragraph;
					// The parts are copied into a separate list before adding, so the loop still
					// works when the source and target paragraph are the same, as when a text is
					// appended to itself.
					var parts = new List<TextPart>(firstParagraph.Parts);
					foreach (var part in parts)
					{
						lastParagraph.Add(new TextPart(part, lastParagraph));
					}
				}

				foreach (var paragraph in formattedText.paragraphs.Skip(1))
				{
					AppendCopiedParagraph(paragraph);
				}
			}
			else
			{
				foreach (var paragraph in formattedText.paragraphs)
				{
					AppendCopiedParagraph(paragraph);
				}
			}
		}

		private void AppendCopiedParagraph(FormattedParagraph paragraph)
		{
			FormattedParagraph newParagraph = new FormattedParagraph(this, paragraph);
			if (paragraphs.Count == 0)
			{
				newParagraph.BaseIndex = 0;
			}
			else
			{
				// A copied paragraph starts at the previous paragraph's ToIndex.
				newParagraph.BaseIndex = paragraphs.Last().ToIndex;
			}
			paragraphs.Add(newParagraph);
		}

		public void AppendMarkedText(string text, InlineObject obj)
		{
			AppendObject(obj, text, TextPartType.Marked);
		}

		public void AppendMarkedText(string text, InlineObject obj, TextStyle style)
		{
			AppendObject(obj, text, TextPartType.Marked).Style = style;
		}

		public void AppendMarkedText(FormattedText text, InlineObject obj, TextStyle style)
		{
			// The body is framed by a start marker and an end marker that share obj; only the
			// markers get the given style.
			AppendObject(obj, " ", TextPartType.MarkedStart).Style = style;
			AppendText(text);
			AppendObject(obj, " ", TextPartType.MarkedEnd).Style = style;
		}

		public void SetTextPosition(int start, int length, TextPositionKind textPosition)
		{
			SplitAtStartAndEnd(start, length);

			List<TextPart> neededParts = GetParts(start, length);

			var firstPart = neededParts.FirstOrDefault();
			// The setting toggles: if the first part already has this position, the whole range
			// goes back to Normal. Applying superscript to text that is already superscript
			// removes it.
			if (firstPart != null && firstPart.Style != null && firstPart.Style.TextPosition == textPosition)
			{
				textPosition = TextPositionKind.Normal;
			}

			foreach (var part in neededParts)
			{
				if (part.Style == null)
				{
					part.Style = new TextStyle(this.defaultStyle) { TextPosition = textPosition };
				}
				else
				{
					if (part.Style.TextPosition != textPosition)
					{
						var style = new TextStyle(part.Style);
						style.TextPosition = textPosition;
						part.Style = style;
					}
				}
			}
			this.wasChangedRendering = true;
		}

		public void SetBold(int start, int length)
		{
			SplitAtStartAndEnd(start, length);

			List<TextPart> neededParts = GetParts(start, length);
			// The first part decides the new value for the whole range: on if it has no style,
			// otherwise the opposite of its current value. Parts already at that value keep their
			// style object.
			bool? newValue = null;

			foreach (var part in neededParts)
			{
				if (part.Style == null)
				{
					if (!newValue.HasValue)
						newValue = true;
					// An unstyled part gets the default style with only this one flag (or
					// Regular), replacing any other flags the default had.
					if (newValue.Value)
						part.Style = new TextStyle(this.defaultStyle) { FontStyle = FontStyle.Bold };
					else
						part.Style = new TextStyle(this.defaultStyle) { FontStyle = FontStyle.Regular };
				}
				else
				{
					if (!newValue.HasValue)
					{
						newValue = !part.Style.Bold;
					}
					if (part.Style.Bold != newValue)
					{
						var style = new TextStyle(part.Style);
						style.Bold = newValue.Value;
						part.Style = style;
					}
				}
			}
			this.wasChangedRendering = true;
		}

		public void SetItalic(int start, int length)
		{
			SplitAtStartAndEnd(start, length);

			List<TextPart> neededParts = GetParts(start, length);
			bool? newValue = null;

			foreach (var part in neededParts)
			{
				if (part.Style == null)
				{
					if (!newValue.HasValue)
						newValue = true;
					if (newValue.Value)
						part.Style = new TextStyle(this.defaultStyle) { FontStyle = FontStyle.Italic };
					else
						part.Style = new TextStyle(this.defaultStyle) { FontStyle = FontStyle.Regular };
				}
				else
				{
					if (!newValue.HasValue)
					{
						newValue = !part.Style.Italic;
					}
					if (part.Style.Italic != newValue)
					{
						var style = new TextStyle(part.Style);
						style.Italic = newValue.Value;
						part.Style = style;
					}
				}
			}
			this.wasChangedRendering = true;
		}

		public void SetUnderline(int start, int length)
		{
			SplitAtStartAndEnd(start, length);

			List<TextPart> neededParts = GetParts(start, length);
			bool? newValue = null;

			foreach (var part in neededParts)
			{
				if (part.Style == null)
				{
					if (!newValue.HasValue)
						newValue = true;
					if (newValue.Value)
						part.Style = new TextStyle(this.defaultStyle) { FontStyle = FontStyle.Underline };
					else
						part.Style = new TextStyle(this.defaultStyle) { FontStyle = FontStyle.Regular };
				}
				else
				{
					if (!newValue.HasValue)
					{
						newValue = !part.Style.Underline;
					}
					if (part.Style.Underline != newValue)
					{
						var style = new TextStyle(part.Style);
						style.Underline = newValue.Value;
						part.Style = style;
					}
				}
			}
			this.wasChangedRendering = true;
		}

		public void SetStrikeout(int start, int length)
		{
			SplitAtStartAndEnd(start, length);

			List<TextPart> neededParts = GetParts(start, length);
			bool? newValue = null;

			foreach (var part in neededParts)
			{
				if (part.Style == null)
				{
					if (!newValue.HasValue)
						newValue = true;
					if (newValue.Value)
						part.Style = new TextStyle(this.defaultStyle) { FontStyle = FontStyle.Strikeout };
					else
						part.Style = new TextStyle(this.defaultStyle) { FontStyle = FontStyle.Regular };
				}
				else
				{
					if (!newValue.HasValue)
					{
						newValue = !part.Style.Strikeout;
					}
					if (part.Style.Strikeout != newValue)
					{
						var style = new TextStyle(part.Style);
						style.Strikeout = newValue.Value;
						part.Style = style;
					}
				}
			}
			this.wasChangedRendering = true;
		}

		private void SplitAtStartAndEnd(int start, int length)
		{
			SplitAt(start);
			// A zero-length range needs only one split.
			if (length != 0)
			{
				SplitAt(start + length);
			}
		}

		public void IncreaseFontSize(int start, int length)
		{
			SplitAtStartAndEnd(start, length);
			List<TextPart> neededParts = GetParts(start, length);
			int maxSize = FontExtension.PredefinedSizes.Max();

			foreach (var part in neededParts)
			{
				float currentFontSize = part.Style == null ? this.DefaultStyle.FontSize : part.Style.FontSize;
				// Picks the smallest predefined size above the current one. If none is larger,
				// FirstOrDefault yields 0 and the largest size is used.
				int newSize = (from x in FontExtension.PredefinedSizes where x > currentFontSize orderby x select x).FirstOrDefault();
				if (newSize == 0)
				{
					newSize = maxSize;
				}
				SetNewFontSizeToPart(part, (float)newSize);
			}
			this.wasChangedRendering = true;
		}

		private void SetNewFontSizeToPart(TextPart part, float fontSize)
		{
			if (part.Style == null)
			{
				part.Style = new TextStyle(this.defaultStyle) { FontSize = fontSize };
				return;
			}
			// The style is copied only when the size really changes.
			if (part.Style.Font.Size != fontSize)
			{
				var style = new TextStyle(part.Style);
				style.FontSize = fontSize;
				part.Style = style;
			}
		}

		public void DecreaseFontSize(int start, int length)
		{
			SplitAtStartAndEnd(start, length);
			List<TextPart> neededParts = GetParts(start, length);
			int minSize = FontExtension.PredefinedSizes.Min();

			foreach (var part in neededParts)
			{
				float currentFontSize = part.Style == null ? this.DefaultStyle.FontSize : part.Style.FontSize;
				// Picks the largest predefined size below the current one. If none is smaller, the
				// 0 from FirstOrDefault is raised to the smallest size by Math.Max.
				int newSize = Math.Max((from x in FontExtension.PredefinedSizes where x < currentFontSize orderby x descending select x).FirstOrDefault(), minSize);
				SetNewFontSizeToPart(part, (float)newSize);
			}
			this.wasChangedRendering = true;
		}

		public void SetFontSize(int start, int length, float size)
		{
			SplitAtStartAndEnd(start, length);

			foreach (var part in GetParts(start, length))
			{
				SetNewFontSizeToPart(part, size);
			}
			this.wasChangedRendering = true;
		}

		public void SetFontName(int start, int length, string fontName)
		{
			SplitAtStartAndEnd(start, length);

			foreach (var part in GetParts(start, length))
			{
				if (part.Style == null)
				{
					// The default font's size is set explicitly next to the new name.
					part.Style = new TextStyle(this.defaultStyle) { FontName = fontName, FontSize = this.defaultStyle.Font.Size };
				}
				else
				{
					if (part.Style.Font.Name != fontName)
					{
						var style = new TextStyle(part.Style);
						style.FontName = fontName;
						part.Style = style;
					}
				}
			}
			this.wasChangedRendering = true;
		}

		public void SetFontFamily(int start, int length, FontFamily fontFamily)
		{
			SplitAtStartAndEnd(start, length);

			foreach (TextPart part in GetParts(start, length))
			{
				if (part.Style == null)
				{
					part.Style = new TextStyle(this.defaultStyle) { FontName = fontFamily.Name };
				}
				else
				{
					if (part.Style.Font.FontFamily != fontFamily)
					{
						var style = new TextStyle(part.Style);
						style.FontName = fontFamily.Name;
						part.Style = style;
					}
				}
			}
			this.wasChangedRendering = true;
		}

		/// <summary>
		/// Filled by CompressTextStyles before a save and by LoadFromXml; its keys are the style
		/// names.
		/// </summary>
		private Dictionary<string, TextStyle> usedStyles = new Dictionary<string, TextStyle>();
		/// <summary>
		/// The paragraphs in text order; their index ranges follow one another.
		/// </summary>
		private List<FormattedParagraph> paragraphs = new List<FormattedParagraph>();

		public void SaveToXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("text");

			// Compression runs first because it sets the Name of each part's style; the styles
			// block and the paragraphs are written after that.
			CompressTextStyles();
			SaveUsedStyles(writer);


			if (definition != null)
			{
				this.definition.Save(writer);
			}
			writer.WriteStartElement("content");

			foreach (var paragraph in this.paragraphs)
			{
				paragraph.Save(writer);
			}

			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		private void SaveUsedStyles(XmlTextWriter writer)
		{
			writer.WriteStartElement("styles");
			foreach (var key in usedStyles.Keys)
			{
				TextStyle style = usedStyles[key];
				style.SaveToXml(writer);
			}
			writer.WriteEndElement();
		}

		private void CompressTextStyles()
		{
			// Styles are grouped by hash code, and parts with Equal styles all take the name of
			// the first one seen. Names run S1, S2 and so on. Parts styled A, B and an equal A
			// become S1, S2, S1, and usedStyles holds two entries.
			usedStyles = new Dictionary<string, TextStyle>();
			int styleIndex = 1;
			var usedHashesAndStyles = new Dictionary<int, List<TextStyle>>();
			foreach (var paragraph in this.paragraphs)
			{
				foreach (var part in paragraph.Parts)
				{
					// Unstyled parts get no name and no entry.
					if (part == null || part.Style == null)
					{
						continue;
					}

					bool add = true;
					int hash = part.Style.GetHashCode();
					if (usedHashesAndStyles.ContainsKey(hash))
					{
						foreach (var style in usedHashesAndStyles[hash])
						{
							if (style.Equals(part.Style))
							{
								part.Style.Name = style.Name;
								add = false;
							}
						}
					}
					else
					{
						usedHashesAndStyles.Add(hash, new List<TextStyle>());
					}

					if (add)
					{
						part.Style.Name = "S" + styleIndex.ToString();
						styleIndex++;
						usedHashesAndStyles[hash].Add(part.Style);
						usedStyles.Add(part.Style.Name, part.Style);
					}
				}
			}
		}

		public static FormattedText LoadFromXml(XElement xElement, bool convertNullToEmpty)
		{
			if (xElement == null)
			{
				if (convertNullToEmpty)
				{
					// With convertNullToEmpty, a missing element gives a text holding only the
					// empty placeholder paragraph.
					return new FormattedText();
				}
				return null;
			}
			FormattedText text = new FormattedText();
			// Removes the constructor's placeholder so only the loaded paragraphs remain.
			text.Clear();

			var styles = xElement.Element("styles");
			if (styles != null)
			{
				text.usedStyles = new Dictionary<string, TextStyle>();
				var styleElements = styles.Elements("style");
				foreach (var styleElement in styleElements)
				{
					TextStyle style = TextStyle.LoadFromXml(styleElement);
					// A repeated style name makes Dictionary.Add throw.
					text.usedStyles.Add(style.Name, style);
				}
			}

			text.definition = DocumentDefinition.FromXElement(xElement.Element("definition"));

			XElement contentElement = xElement.Element("content");
			if (contentElement != null)
			{
				StringBuilder textBuilder = new StringBuilder();
				var paragraphsElement = contentElement.Elements("paragraph");
				foreach (var paragraphElement in paragraphsElement)
				{
					var paragraph = FormattedParagraph.FromXElement(text, paragraphElement);
					// Paragraphs with no parts are skipped.
					if (paragraph.Parts.Count > 0)
					{
						textBuilder.Append(paragraph.GetPlainText());
						text.AddParagraph(paragraph);
					}
				}
			}

			return text;
		}

		private void Clear()
		{
			this.paragraphs.Clear();
		}

		public void ClearFormatting()
		{
			// The content becomes one paragraph whose single unstyled part holds the plain text,
			// and cached renderings are dropped.
			SetTextWithDefaultFormatting(Text);
			renderings.Clear();
		}

		public FormattedText Substring(int index)
		{
			return Substring(index, this.Length - index);
		}

		/// <summary>
		/// Returns copy of text from the given offset with given length
		/// </summary>
		/// <param name="index"></param>
		public FormattedText Substring(int index, int length)
		{
			// Splitting changes this text's part layout as well. Each source paragraph touched by
			// the range becomes one new paragraph with a copied definition.
			SplitAtStartAndEnd(index, length);
			List<TextPart> neededParts = GetParts(index, length);
			FormattedText result = new FormattedText();

			FormattedParagraph beforeParagraph = null;
			FormattedParagraph currentParagraph = null;
			if (neededParts.Count > 0)
			{
				result.paragraphs.Clear();
				foreach (var part in neededParts)
				{
					if (beforeParagraph != part.Paragraph)
					{
						currentParagraph = new FormattedParagraph(result);
						currentParagraph.Definition = new ParagraphDefinition(part.Paragraph.Definition);
						result.AddParagraph(currentParagraph);
						beforeParagraph = part.Paragraph;
					}
					currentParagraph.Add(new TextPart(part, null));
				}
			}
			// If no part overlaps, the result is a new text with just the empty placeholder.
			return result;
		}

		public void AppendTextPart(TextPart textPart)
		{
			if (textPart == null)
			{
				return;
			}

			// Null and zero-length parts are ignored.
			if (textPart.Length == 0)
			{
				return;
			}
			TextPart lastPart = GetLastTextPart();
			int index = lastPart.FromIndex + lastPart.Length;

			if (textPart.Type == TextPartType.LineBreak)
			{
				CreateNewParagraphFrom(index);
			}
			else
			{
				// The copy is placed at the current end; a zero-length part already there is
				// removed first, as in AppendText.
				textPart = new TextPart(textPart, null, index);


				if (ContainsPartWithStartIndex(index) && GetPartByStartIndex(index).Length == 0)
				{
					RemovePart(index);
				}

				AddPart(index, textPart);
			}
			OnTextChanged(new TextChangeEventArgs(-1, textPart.Length));
		}

		private TextPart GetLastTextPart()
		{
			if (paragraphs.Count == 0)
			{
				return null;
			}
			// Returns the last part of the last paragraph whatever its type, or null when there
			// are no paragraphs.
			return this.paragraphs.Last().Parts.Last();
		}

		public List<FormattedText> SplitToLines()
		{
			// Lays the text out in draft mode inside a 100000 by 100000 box, then wraps the parts
			// of each rendered line in a new FormattedText.
			TextRenderer renderer = new TextRenderer();
			renderer.RenderMode = RenderMode.Draft;
			renderer.DrawBounds = new Rectangle(0, 0, 100000, 100000);
			renderer.Text = this;
			renderer.Calculate();

			List<FormattedText> result = new List<FormattedText>();

			foreach (var line in renderer.Rendering.GetAllLines())
			{
				result.Add(new FormattedText(line.RenderedParts.Select(x => x.TextPart).ToList()));
			}
			return result;
		}

		public static float GetMmSize(float pixels)
		{
			// Divides by 4, so 40 gives 10; GetPixelSize multiplies by 4 again.
			return pixels / 4f;
		}

		public static float GetPixelSize(float pixels)
		{
			return pixels * 4f;
		}

		public static FormattedText Copy(FormattedText text)
		{
			if (text == null)
			{
				return null;
			}
			return new FormattedText(text);
		}

		public bool UpdateGeneratedParts(ref int selectionFrom, ref int selectionTo)
		{
			// Clears the generated text of every part that has some and returns whether any did.
			// Selection ends at or after such a part move by its change in length: if a part at 10
			// shrinks from 5 to 2, an end at 12 becomes 9.
			bool someChanged = false;
			foreach (var paragraph in paragraphs)
			{
				for (int i = paragraph.Parts.Count - 1; i >= 0; i--)
				{
					var part = paragraph.Parts[i];
					if (!String.IsNullOrEmpty(part.GeneratedText))
					{
						int oldLength = part.Length;
						part.GeneratedText = "";
						someChanged = true;
						if (oldLength != part.Length)
						{
							if (selectionFrom >= part.FromIndex)
							{
								selectionFrom = selectionFrom + (part.Length - oldLength);
							}

							if (selectionTo >= part.FromIndex)
							{
								selectionTo = selectionTo + (part.Length - oldLength);
							}
						}
					}
				}
			}
			return someChanged;
		}

		public void ReplaceWith(FormattedText text)
		{
			this.defaultSize = text.defaultSize;
			// The default style object is shared with the source, while paragraphs are copied
			// through the FormattedParagraph copy constructor.
			this.defaultStyle = text.defaultStyle;

			paragraphs = new List<FormattedParagraph>(text.paragraphs.Count);
			foreach (var paragraph in text.paragraphs)
			{
				var newParagraph = new FormattedParagraph(this, paragraph);
				AddParagraph(newParagraph);
			}
			renderings.Clear();
		}

		public void InvalidateCache()
		{
			// A new list replaces the old one, so a list obtained earlier through Renderings keeps
			// its entries.
			this.renderings = new List<RenderedTextCache>();
		}

		public RenderedTextCache GetPagedRendering()
		{
			// Returns the first paged rendering, or null when there is none.
			return this.renderings.FirstOrDefault((RenderedTextCache x) => x.RenderingType == RenderingType.Paged);
		}

		public int IncreasePositionVersion()
		{
			this.positionVersion++;
			// Both version bumps go up to the owner's owner as a size change.
			if (this.Owner != null && this.Owner.Owner != null)
			{
				this.Owner.Owner.IncreaseSizeVersion();
			}
			return this.positionVersion;
		}

		public int IncreaseSizeVersion()
		{
			this.sizeVersion++;
			if (this.Owner != null && this.Owner.Owner != null)
			{
				this.Owner.Owner.IncreaseSizeVersion();
			}
			return this.sizeVersion;
		}

		private string GetPlainText()
		{
			StringBuilder result = new StringBuilder();
			foreach (var paragraph in paragraphs)
			{
				result.AppendLine(paragraph.GetPlainText());
			}
			if (result.Length > 0)
			{
				// Removes the separator after the last paragraph, so two paragraphs "ab" and "c"
				// give "ab", Environment.NewLine, "c".
				result.Remove(result.Length - Environment.NewLine.Length, Environment.NewLine.Length);
			}
			return result.ToString();
		}

		private string GetNativePlainText()
		{
			StringBuilder result = new StringBuilder();
			foreach (var paragraph in paragraphs)
			{
				result.Append(paragraph.GetPlainText());
				// Uses "\n" whatever the platform, with the final one removed.
				result.Append('\n');
			}
			if (result.Length > 0)
			{
				result.Remove(result.Length - 1, 1);
			}
			return result.ToString();
		}

		public void SetTextWithDefaultFormatting(string text)
		{
			paragraphs.Clear();
			FormattedParagraph paragraph = new FormattedParagraph(this);
			paragraph.Definition = new ParagraphDefinition();
			this.AddParagraph(paragraph);
			// The part is added even when text is empty; append paths later treat a zero-length
			// part at the end as a placeholder.
			TextPart emptyTextPart = new TextPart(text, 0, null);
			paragraph.Add(emptyTextPart);			
		}

		public bool IsConsistent()
		{
			// Checks that parts run gap-free from 0, that each paragraph takes one extra index
			// after its parts, that each part has a paragraph, and that any line break is its
			// paragraph's last part. Paragraphs "ab" and "c" need their parts at 0 and 3.
			int expectedIndex = 0;
			foreach (var paragraph in paragraphs)
			{
				foreach (var part in paragraph.Parts)
				{
					if (part.Paragraph == null)
					{
						return false;
					}
					if (part.Type == TextPartType.LineBreak)
					{
						if (paragraph.Parts.Last() != part)
						{
							return false;
						}
					}
					if (part.FromIndex != expectedIndex)
					{
						return false;
					}
					expectedIndex += part.Length;
				}
				expectedIndex++;
			}
			return true;
		}

		public int GetWordStart(int index)
		{
			TextPart part = this.GetPartAt(index);
			if (part == null)
			{
				part = this.GetNearestPartAt(index);
			}

			if (part == null)
			{
				return 0;
			}
			TextPart previous = part;
			int to = 0;
			// Walks back through earlier parts until one can break after it, and returns the start
			// of the part just after that one. For parts "foo " (breakable), "ba", "r" and an
			// index in "r", the result is the start of "ba".
			do
			{
				to = previous.FromIndex;
				var newPrevious = previous.GetPreviousPart(true);
				previous = newPrevious;
			} while (previous != null && !previous.CanBreakAfter);
			return to;
		}

		public int GetWordEnd(int index)
		{
			TextPart part = this.GetPartAt(index);
			if (part == null)
			{
				part = this.GetNearestPartAt(index);
			}

			if (part == null)
			{
				return 0;
			}
			// A part that can break after it is a word end by itself; otherwise parts are followed
			// forward to the first one that can, or to the last part reached.
			if (part.CanBreakAfter)
			{
				return part.ToIndex;
			}

			TextPart next = part;
			int to = 0;
			while (next != null)
			{
				to = next.ToIndex;
				if (next.CanBreakAfter)
				{
					break;
				}
				next = next.GetNextPart(true);
			}
			return to;
		}

		public void InvalidateAllPositions()
		{
			foreach (var paragraph in paragraphs)
			{
				foreach (var part in paragraph.Parts)
				{
					// Every part's position version is bumped so all positions are worked out
					// again.
					part.IncreasePositionVersion();
				}
			}
		}

		/// <summary>
		/// Calls whose argument has the static type TextStyle bind here rather than to the
		/// IFormattedTextStyle overload; like SetTextStyle, it assigns the one instance to every
		/// part in the range.
		/// </summary>
		public void SetStyle(int start, int length, TextStyle textStyle)
		{
			if (start < 0 || length < 0)
			{
				throw new ArgumentException("Start and length cannot be negative numbers.");
			}
			SplitAtStartAndEnd(start, length);

			foreach (TextPart part in GetParts(start, length))
			{
				part.Style = textStyle;
			}
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
