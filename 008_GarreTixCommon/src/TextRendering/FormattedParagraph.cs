/*
 * Keeps one paragraph of a FormattedText as an ordered list of TextParts whose positions stay
 * consistent as parts are added, inserted, removed, replaced, split or merged. The paragraph's
 * baseIndex places it in the owner's text, and parts sit relative to it. An edit that changes
 * length shifts the later parts here through OffsetAfter, then the baseIndex of every following
 * paragraph through OffsetNextParagraphs. Most edits bump the size version, which bumps the
 * owner's first. Parts round-trip to XML as "p" elements inside a "paragraph" element.
 */
using ElleRen.Synchro;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using System.Text;
using System.Collections.ObjectModel;

namespace GarreTix.Common.TextRendering
{
	[Serializable]
	public class FormattedParagraph
	{
		private FormattedText owner;
		private int positionVersion = 0;
		private int sizeVersion = 0;
		/// <summary>
		/// Absolute start of the paragraph in the owner's text; parts store starts relative to it,
		/// so Offset moves the whole paragraph by changing only this value.
		/// </summary>
		private int baseIndex;
		List<TextPart> parts = new List<TextPart>();
		private ParagraphDefinition definition;
		#region Public Properties

		public FormattedText Owner
		{
			get
			{
				return owner;
			}
			set
			{
				owner = value;
			}
		}

		public int PositionVersion
		{
			get
			{
				return positionVersion;
			}
		}

		public int SizeVersion
		{
			get
			{
				return sizeVersion;
			}
		}
		public int BaseIndex
		{
			get
			{
				return baseIndex;
			}
			set
			{
				baseIndex = value;
			}
		}

		public ParagraphDefinition Definition
		{
			get
			{
				return definition;
			}
			set
			{
				definition = value;
			}
		}

		public ReadOnlyCollection<TextPart> Parts
		{
			get
			{
				return parts.AsReadOnly();
			}
		}

		public int FromIndex 
		{
			get 
			{
				if (parts == null || parts.Count == 0)
					return -1;
				
				return parts.First().FromIndex;
			}
		}

		/// <summary>
		/// Exclusive end, one past the last part's inclusive ToIndex, or -1 with no parts: parts
		/// 0..4 and 5..9 give 10.
		/// </summary>
		public int ToIndex
		{
			get
			{
				if (parts == null || parts.Count == 0)
					return -1;

				return parts.Last().ToIndex + 1;
			}
		}

		#endregion

		#region Constructors

		public FormattedParagraph(FormattedText owner)
		{
			this.owner = owner;
		}

	
		/// <summary>
		/// When the source owner's default style differs from the new owner's, unstyled parts get a
		/// copy of the old default rather than falling back to the new owner's.
		/// </summary>
		public FormattedParagraph(FormattedText owner, FormattedParagraph paragraph) : this(owner)
		{
			this.definition = ParagraphDefinition.CopyFrom(paragraph.definition);
			bool changesStyles = false;
			if (paragraph.owner != null && paragraph.owner.DefaultStyle != owner.DefaultStyle)
			{
				changesStyles = true;
			}
			this.parts = new List<TextPart>(paragraph.parts.Count);
			foreach(TextPart part in paragraph.Parts)
			{
				TextPart tp = new TextPart(part, null);
				Add(tp);
				if (tp.Style == null && changesStyles)
				{
					tp.Style = new TextStyle(paragraph.owner.DefaultStyle);
				}
			}
		}

		public FormattedParagraph(FormattedText owner, List<TextPart> parts, ParagraphDefinition definition) : this(owner)
		{
			this.definition = ParagraphDefinition.CopyFrom(definition);
			this.parts = new List<TextPart>(parts.Count);
			foreach(TextPart part in parts)
			{
				TextPart tp = new TextPart(part, null);
				Add(tp);
			}
		}

		/// <summary>
		/// Parts are not copied: Add detaches each one from its current paragraph, shifting that
		/// paragraph's positions, and reattaches it here.
		/// </summary>
		public static FormattedParagraph MovePartsToNewParagraph(FormattedText owner, List<TextPart> parts, ParagraphDefinition definition)
		{
			FormattedParagraph fp = new FormattedParagraph(owner);
			fp.definition = ParagraphDefinition.CopyFrom(definition);
			fp.parts = new List<TextPart>(parts.Count);
			foreach(TextPart part in parts)
			{
				fp.Add(part);
			}
			return fp;
		}

		public string GetPlainText()
		{
			StringBuilder builder = new StringBuilder();
			foreach (TextPart part in this.Parts)
			{
				builder.Append(part.Text);
			}
			return builder.ToString();
		}
		#endregion

		/// <summary>
		/// A lone empty text part is a placeholder and is dropped first. Following paragraphs shift
		/// by the new length, and the part is indexed after the last part's relative end.
		/// </summary>
		public void Add(TextPart part)
		{
			if (parts.Count == 1 && parts[0].Length == 0 && parts[0].Type == TextPartType.Text)
			{
				parts.RemoveAt(0);
			}
			OffsetAfter(this.ToIndex, part.Length);
			if (part.Paragraph != null && part.Paragraph != this)
				part.Paragraph.Remove(part);
			int baseIndex = 0;
			if (parts.Count > 0)
				baseIndex = parts[parts.Count - 1].RelativeToIndex;
			part.Paragraph = this;
			this.parts.Add(part);
			part.UpdateIndex(baseIndex);
			IncreaseSizeVersion();
		}

		/// <summary>
		/// A non-line-break part appended after a trailing line break goes before it, so the break
		/// stays last. Parts starting at or after the insertion start shift: at baseIndex 0 with
		/// parts 0..4 and 5..9, inserting 3 characters at index 1 starts the new part at 5 and
		/// moves the second part to 8..12.
		/// </summary>
		public void Insert(int index, TextPart part)
		{
			if (index > 0 && index == parts.Count && part.Type != TextPartType.LineBreak && parts[index-1].Type == TextPartType.LineBreak)
				index--;
			int fromIndex = 0;
			if (index < parts.Count)
				fromIndex = parts[index].FromIndex;
			else
				fromIndex = this.ToIndex - 1;
			if (parts.Count == 1 && parts[0].Length == 0 && parts[0].Type == TextPartType.Text)
			{
				if (index > 0)
					index--;
				parts.RemoveAt(0);
			}
			OffsetAfter(fromIndex, part.Length);
			if (part.Paragraph != null && part.Paragraph != this)
				part.Paragraph.Remove(part);
			part.Paragraph = this;
			this.parts.Insert(index, part);
			part.UpdateIndex(fromIndex - baseIndex);
			IncreaseSizeVersion();
		}

		/// <summary>
		/// Only later parts shift. If the paragraph becomes empty, an empty placeholder with the
		/// removed part's style is added, so it keeps one part.
		/// </summary>
		public void Remove(TextPart part)
		{
			int length = part.Length;
			OffsetAfter(part, -length);
			parts.Remove(part);
			if (parts.Count == 0)
			{
				Add(new TextPart("", 0, part.Style));
			}
			IncreaseSizeVersion();
		}

		/// <summary>
		/// Shifts parts strictly after afterPart, then each following paragraph's baseIndex (none
		/// if this paragraph is not in the owner); an offset of zero does nothing.
		/// </summary>
		internal void OffsetAfter(TextPart afterPart, int offset)
		{
			if (offset == 0)
				return;
			bool offsetRest = false;
			foreach(TextPart part in parts)
			{
				if (offsetRest)
					part.Offset(offset);
				if (part == afterPart)
					offsetRest = true;
			}

			OffsetNextParagraphs(offset);
		}

		public void OffsetNextParagraphs(int offset)
		{
			int index = owner.Paragraphs.IndexOf(this);
			if (index >= 0)
			{
				for (int i = index+1; i < owner.Paragraphs.Count; i++)
				{
					owner.Paragraphs[i].Offset(offset);
				}
			}
		}
		/// <summary>
		/// Shifts every part that starts at or after index, inclusive, then the following
		/// paragraphs.
		/// </summary>
		internal void OffsetAfter(int index, int offset)
		{
			if (offset == 0)
				return;
			foreach(TextPart part in parts)
			{
				if (part.FromIndex >= index)
					part.Offset(offset);
			}
			OffsetNextParagraphs(offset);
		}

		public TextPart TryGetPartWithStartIndex(int index)
		{
			foreach(TextPart part in parts)
			{
				if (part.FromIndex == index)
				{
					return part;
				}
			}
			return null;
		}

		public void Offset(int offset)
		{
			baseIndex += offset;
		}

		public int IncreasePositionVersion()
		{
			owner.IncreasePositionVersion();
			positionVersion++;
			return positionVersion;
		}
		
		public int IncreaseSizeVersion()
		{
			owner.IncreaseSizeVersion();
			sizeVersion++;
			return sizeVersion;
		}

		/// <summary>
		/// Matches by start position, not by reference; with no match the index is -1 and parts[-1]
		/// throws. Later parts shift by the length difference, so replacing 5 characters with 8
		/// moves them by 3.
		/// </summary>
		public void Replace(TextPart replacedPart, TextPart replacementPart)
		{
			TextPart oldPart = parts.FirstOrDefault(x => x.FromIndex == replacedPart.FromIndex);
			int index = parts.IndexOf(oldPart);
			OffsetAfter(parts[index].FromIndex, replacementPart.Length - parts[index].Length);
			parts[index] = replacementPart;
			IncreaseSizeVersion();
		}

		/// <summary>
		/// parts.Last() needs at least one part; only the last one is flagged to SaveToXml.
		/// </summary>
		public void Save(XmlTextWriter writer)
		{
			writer.WriteStartElement("paragraph");
			definition.Save(writer);
			TextPart lastPart = parts.Last();
			foreach(TextPart part in parts)
			{
				bool isLastPart = part == lastPart;
				part.SaveToXml(writer, isLastPart);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Each "p" starts at the total text length of the ones before it: "ab" then "cde" load at
		/// 0 and 2.
		/// </summary>
		public static FormattedParagraph FromXElement(FormattedText owner, XElement paragraphElem)
		{
			
			FormattedParagraph fp = new FormattedParagraph(owner);
			fp.definition = ParagraphDefinition.FromXElement(paragraphElem);
			IEnumerable<XElement> parts = paragraphElem.Elements("p");
			int index = 0;
			foreach(XElement element in parts)
			{
				TextPart part = TextPart.LoadFromXml(element, index, owner);
				fp.Add(part);
				index += part.Text.Length;
			}
			return fp;
		}

		/// <summary>
		/// Walks backwards so a merged part can keep absorbing parts to its left. Neighbours merge
		/// when at least one is unnormalized, CanMerge agrees and the right one neither starts nor
		/// ends with a space: "foo"+"bar" becomes "foobar", while "foo"+"bar " stays apart.
		/// </summary>
		public void MergePartsWithSameFormat()
		{
			TextPart currentPart = null;
			for (int i = parts.Count-1; i >=0 ; i--)
			{
				TextPart part = parts[i];
				if (currentPart != null)
				{
					if (!part.WasNormalized || !currentPart.WasNormalized)
					{
						if (currentPart != null && part.CanMerge(currentPart) 
							&& !currentPart.Text.StartsWith(" ") 
							&& !currentPart.Text.EndsWith(" "))
						{
							parts.RemoveAt(i+1);
							currentPart = new TextPart(part, part.Paragraph, part.Text + currentPart.Text);
							parts[i] = currentPart;
						}
						else
						{
							currentPart = part;
						}
					}
					else
						currentPart = part;
				}
				else
					currentPart = part;

			}
		}

		/// <summary>
		/// Walks backwards, so inserted pieces are not revisited. After a split, parts[i] is the
		/// first piece, and only that piece is marked here.
		/// </summary>
		public void SplitByWhitespaces()
		{
			for (int i = parts.Count - 1; i >= 0; i--)
			{
				if (!parts[i].WasNormalized)
				{
					if (parts[i].NeedsToBeSplitted())
					{
						List<TextPart> partsToReplaceWith = parts[i].WhitespaceSplit();
						if (partsToReplaceWith.Count > 1 || (partsToReplaceWith.Count == 1 && parts[i] != partsToReplaceWith[0]))
						{
							parts.RemoveAt(i);
							parts.InsertRange(i, partsToReplaceWith);
						}
					}
					parts[i].CanBreakAfter = parts[i].Text.EndsWith(" ");
					parts[i].WasNormalized = true;
				}
			}
		}

		/// <summary>
		/// Unlike Remove, this adds no placeholder when the last part goes.
		/// </summary>
		public void RemoveAt(int i)
		{
			OffsetAfter(parts[i].FromIndex, -parts[i].Length);
			parts.RemoveAt(i);
			IncreaseSizeVersion();
		}

		/// <summary>
		/// Only reparents and inserts; positions are not shifted, and parts are not detached from a
		/// previous paragraph.
		/// </summary>
		public void InsertRange(int i, List<TextPart> parts)
		{
			foreach(TextPart part in parts)
			{
				part.Paragraph = this;
			}
			this.parts.InsertRange(i, parts);
			IncreaseSizeVersion();
		}

		public bool IsEmpty()
		{
			return parts.Count == 0;
		}
		
		public FormattedParagraph GetNextParagraph()
		{
			int index = owner.Paragraphs.IndexOf(this);
			if (index+1 < owner.Paragraphs.Count)
			{
				return owner.Paragraphs[index+1];
			}
			else
				return null;
		}

		public FormattedParagraph GetPreviousParagraph()
		{
			int index = owner.Paragraphs.IndexOf(this);
			if (index-1 >= 0)
			{
				return owner.Paragraphs[index-1];
			}
			else
				return null;
		}

		/// <summary>
		/// Iterates a copy because Add detaches each part from the other paragraph, which is left
		/// holding an empty placeholder. When the paragraph styles differ by reference, each moved
		/// part's size version is bumped.
		/// </summary>
		public void MergeWith(FormattedParagraph paragraph)
		{
			bool changesStyle = false;
			if (this.definition.Style != paragraph.definition.Style)
			{
				changesStyle = true;
			}
			foreach(TextPart part in new List<TextPart>(paragraph.parts))
			{
				this.Add(part);
				if (changesStyle)
				{
					part.IncreaseSizeVersion();
				}
			}
			IncreaseSizeVersion();
		}

		/// <summary>
		/// Inclusive span: parts 10..14 and 15..19 give 10. Throws when there are no parts.
		/// </summary>
		public int Length
		{
			get
			{
				return this.parts.Last().ToIndex - this.parts.First().FromIndex + 1;
			}
		}

		/// <summary>
		/// Splits the text part covering the absolute position into two new parts with style
		/// copies, and disposes the old one; total length is unchanged, so nothing shifts. Does
		/// nothing if a part already starts there or the covering part ends there. Example:
		/// baseIndex 8, "hello" at 10 and position 12 give "he" at relative 2 and "llo" at relative
		/// 4.
		/// </summary>
		public void SplitAt(int position)
		{
			if (position - this.baseIndex < 0 || position > ToIndex)
				return;
			if (ContainsPartWithStartIndex(position))
				return;

			TextPart newPart = GetPartAt(position);
			if (newPart == null || newPart.ToIndex == position)
				return;
				
			if (newPart.FromIndex != position && newPart.Type == TextPartType.Text)
			{
				int index = parts.IndexOf(newPart);
				TextPart firstPart = new TextPart(newPart.Text.Substring(0, position-newPart.FromIndex), 
					newPart.FromIndex - this.baseIndex, 
                    newPart.Type, 
                    newPart.InlineObject, 
                    newPart.GetStyleCopy());
				firstPart.Paragraph = this;
					parts.Insert(index, firstPart);
				TextPart secondPart = new TextPart(newPart.Text.Substring(position-newPart.FromIndex),
					position - this.baseIndex,
					newPart.GetStyleCopy());
				secondPart.Paragraph = this;
				parts.Insert(index+1, secondPart);
				parts.Remove(newPart);
				newPart.Dispose();
			}
		}

		public TextPart GetPartAt(int position)
		{
			foreach(TextPart part in parts)
			{
				if (part.FromIndex <= position && part.ToIndex >= position)
					return part;
			}
			return null;
		}

		public bool ContainsPartWithStartIndex(int index)
		{			
			foreach(TextPart part in this.Parts)
			{
				if (part.FromIndex == index)
					return true;
			}
			return false;
		}

		public override string ToString ()
		{
			return "{" + this.FromIndex + " - " + this.ToIndex + "} " + this.GetPlainText ();
		}

		/// <summary>
		/// With start 5 and length 3, keeps parts whose ToIndex exceeds 5 and whose FromIndex is
		/// below 8; a part ending exactly at 5 is left out.
		/// </summary>
		public List<TextPart> GetParts (int start, int length)
		{
			return parts.Where (part => part.ToIndex > start && part.FromIndex < start + length).ToList ();
		}

		public bool HasEmptyContent()
		{
			if (parts.Count == 0 || parts.First().FromIndex == parts.Last().ToIndex)
				return true;
			return false;
		}

		/// <summary>
		/// Acts only when there are several parts: drops zero-length parts without an inline
		/// object, and puts the original first part back if none remain.
		/// </summary>
		public void RemoveEmptyParts()
		{
			if (parts.Count > 1)
			{
				TextPart tp = parts[0];
				parts.RemoveAll(x => x.Length == 0 && x.InlineObject == null);
				if (parts.Count == 0)
					parts.Add(tp);
			}
		}

		/// <summary>
		/// Compares parts pairwise with TextPart.Equals, in order; owner, definition and baseIndex
		/// are ignored.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType()) 
			{
				return false;
			} 
			FormattedParagraph paragraph = (FormattedParagraph)obj;
			if (paragraph.parts.Count != parts.Count)
				return false;
			for (int i = 0; i < paragraph.parts.Count; i++)
			{
				if (!parts[i].Equals(paragraph.parts[i]))
					return false;
			}
			return true;
		}

        /// <summary>
        /// Summing in a long and reducing modulo int.MaxValue keeps the result within int, and a
        /// sum ignores order, which stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            long hash = 0;
            foreach (TextPart part in parts)
                hash = (hash + part.GetHashCode()) % 2147483647;

            return (int)hash;
        }
    }
}
