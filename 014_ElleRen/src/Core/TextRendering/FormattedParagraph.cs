/*
 * Holds one paragraph of a FormattedText: an ordered list of TextPart runs plus a
 * ParagraphDefinition. Part FromIndex and ToIndex are compared with absolute positions. baseIndex
 * is the paragraph's own start and is subtracted when a part is given its start. Every edit that
 * changes length shifts the later parts through OffsetAfter and every later paragraph in the owner
 * through OffsetNextParagraphs, and raises the size version both here and in the owner. A
 * paragraph emptied by Remove keeps one zero-length Text part with the last style, which Add and
 * Insert discard before adding content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml;
using DesignerFramework;
using ElleRen.Core.Utils;
using RenneTo;

namespace ElleRen.Core.TextRendering
{
    /*Represents paragraph entity. Thanks to this we can force new line and
     * apply different definition for paragraph (like indent and alignment)*/
    [Serializable()]
    public class FormattedParagraph
    {
        private FormattedText owner;
        public FormattedText Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>
        /// The version counters only rise, through the Increase methods, which raise the owner's
        /// counters as well.
        /// </summary>
        private int positionVersion;
        public int PositionVersion
        {
            get { return positionVersion; }
        }
        private int sizeVersion;
        public int SizeVersion
        {
            get { return sizeVersion; }
        }

        /// <summary>
        /// Start offset of this paragraph, moved by Offset when an earlier paragraph changes
        /// length.
        /// </summary>
        private int baseIndex;
        public int BaseIndex
        {
            get { return baseIndex; }
            set { baseIndex = value; }
        }

        //################################################################
        //DEFINITION
        //################################################################
        private ParagraphDefinition definition;
        public ParagraphDefinition Definition
        {
            get { return definition; }
            set { definition = value; }
        }

        //################################################################
        //TEXT PARTS
        //################################################################
        private List<TextPart> parts = new List<TextPart>();

        /// <summary>
        /// A read-only view over the live list, so it reflects later edits. Changes must go through
        /// the methods here.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<TextPart> Parts
        {
            get { return parts.AsReadOnly(); }
        }

        /// <summary>
        /// Returns -1 when there are no parts, otherwise the first part's start.
        /// </summary>
        public int FromIndex
        {
            get
            {
                if (parts == null || parts.Count == 0) return -1;
                TextPart part = parts.First();
                return part.FromIndex;
            }
        }

        /// <summary>
        /// Exclusive end, one past the last part's ToIndex: a last part ending at 14 gives 15.
        /// Returns -1 when there are no parts.
        /// </summary>
        public int ToIndex
        {
            get
            {
                if (parts == null || parts.Count == 0) return -1;
                TextPart part = parts.Last();
                return part.ToIndex + 1;
            }
        }

        public FormattedParagraph(FormattedText owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Deep copy: the definition through CopyFrom and each part through the TextPart copy
        /// constructor with no paragraph. Add then attaches and re-indexes each copy in order.
        /// While this paragraph is not yet in the owner's list, Add finds no later paragraphs to
        /// shift.
        /// </summary>
        public FormattedParagraph(FormattedText owner, FormattedParagraph paragraph)
            : this(owner)
        {
            definition = ParagraphDefinition.CopyFrom(paragraph.definition);
            parts = new List<TextPart>(paragraph.parts.Count);
            foreach (var part in paragraph.Parts)
            {
                TextPart newPart = new TextPart(part, null);
                Add(newPart);
            }
        }

        public FormattedParagraph(FormattedText owner, List<TextPart> parts, ParagraphDefinition definition)
            : this(owner)
        {
            this.definition = ParagraphDefinition.CopyFrom(definition);
            this.parts = new List<TextPart>(parts.Count);
            foreach (var part in parts)
            {
                TextPart newPart = new TextPart(part, null);
                Add(newPart);
            }
        }

        /// <summary>
        /// Unlike the copying constructor, this moves the given parts themselves. Add removes each
        /// part from its previous paragraph, which shifts that paragraph's later content back by
        /// the part's length.
        /// </summary>
        public static FormattedParagraph MovePartsToNewParagraph(FormattedText owner, List<TextPart> parts, ParagraphDefinition definition)
        {
            FormattedParagraph res = new FormattedParagraph(owner);
            res.definition = ParagraphDefinition.CopyFrom(definition);
            res.parts = new List<TextPart>(parts.Count);
            foreach (var part in parts)
            {
                res.Add(part);
            }
            return res;
        }

        /// <summary>
        /// Concatenates each part's Text in list order.
        /// </summary>
        public string GetPlainText()
        {
            StringBuilder builder = new StringBuilder();
            foreach (var part in Parts)
            {
                builder.Append(part.Text);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Appends at the end, after dropping the lone empty placeholder. ToIndex is one past every
        /// part, so OffsetAfter normally shifts no part here and only pushes later paragraphs by
        /// the new length. A part still owned by another paragraph is removed from it. The new part
        /// starts at the last part's relative end.
        /// </summary>
        public void Add(TextPart part)
        {
            if (parts.Count == 1 && parts[0].Length == 0 && parts[0].Type == TextPartType.Text)
            {
                parts.RemoveAt(0);
            }
            OffsetAfter(ToIndex, part.Length);
            if (part.Paragraph != null && part.Paragraph != this)
            {
                part.Paragraph.Remove(part);
            }
            int from = 0;
            if (parts.Count > 0)
            {
                from = parts.Last().RelativeToIndex;
            }
            part.Paragraph = this;
            parts.Add(part);
            part.UpdateIndex(from);
            IncreaseSizeVersion();
        }

        /// <summary>
        /// Appending after a trailing LineBreak part moves the insert one slot earlier so the line
        /// break stays last. For example, ["ab", LineBreak] with Insert(2, "c") gives ["ab", "c",
        /// LineBreak]. pFrom is the start of the part being pushed right, or ToIndex - 1 when
        /// appending, and it is taken before the placeholder is dropped.
        /// </summary>
        public void Insert(int index, TextPart part)
        {
            if (index > 0 && index == parts.Count && part.Type != TextPartType.LineBreak &&
                parts[index - 1].Type == TextPartType.LineBreak)
            {
                index--;
            }
            int pFrom = 0;
            if (index < parts.Count)
            {
                pFrom = parts[index].FromIndex;
            }
            else
            {
                pFrom = ToIndex - 1;
            }
            // When the only part is the empty placeholder it is dropped, and index moves back so
            // it stays within the shorter list.
            if (parts.Count == 1 && parts[0].Length == 0 && parts[0].Type == TextPartType.Text)
            {
                if (index > 0) index--;
                parts.RemoveAt(0);
            }
            // Shifts every part starting at or after pFrom, including the one now at index, and
            // all later paragraphs, before the new part goes in.
            OffsetAfter(pFrom, part.Length);
            if (part.Paragraph != null && part.Paragraph != this)
            {
                part.Paragraph.Remove(part);
            }
            part.Paragraph = this;
            parts.Insert(index, part);
            // Subtracting baseIndex turns the absolute pFrom into the paragraph-relative start.
            part.UpdateIndex(pFrom - baseIndex);
            IncreaseSizeVersion();
        }

        /// <summary>
        /// Parts after the removed one move back by its length. Removing the last part adds an
        /// empty placeholder with that part's style, so the list never stays empty here.
        /// </summary>
        public void Remove(TextPart part)
        {
            int length = part.Length;
            OffsetAfter(part, -length);
            parts.Remove(part);
            if (parts.Count == 0) Add(new TextPart("", 0, part.Style));
            IncreaseSizeVersion();
        }

        /// <summary>
        /// Shifts only the parts after afterPart in list order, because the flag is set after the
        /// comparison, and then every later paragraph. A zero offset returns at once and skips the
        /// paragraphs as well. If afterPart is not in the list, only later paragraphs move.
        /// </summary>
        internal void OffsetAfter(TextPart afterPart, int offset)
        {
            if (offset == 0) return;
            bool offset2 = false;
            foreach (var part in parts)
            {
                if (offset2)
                {
                    part.Offset(offset);
                }
                if (part == afterPart)
                {
                    offset2 = true;
                }
            }
            OffsetNextParagraphs(offset);
        }

        /// <summary>
        /// A paragraph not in the owner's list (IndexOf gives -1) shifts nothing, so paragraphs
        /// still being built, as in FromXElement, leave the others alone.
        /// </summary>
        public void OffsetNextParagraphs(int offset)
        {
            int index = owner.Paragraphs.IndexOf(this);
            if (index >= 0)
            {
                for (int i = index + 1; i < owner.Paragraphs.Count; i++)
                {
                    owner.Paragraphs[i].Offset(offset);
                }
            }
        }

        /// <summary>
        /// Selects parts by start position rather than list order: every part starting at or after
        /// index moves.
        /// </summary>
        internal void OffsetAfter(int index, int offset)
        {
            if (offset == 0) return;
            foreach (var part in parts)
            {
                if (part.FromIndex >= index)
                {
                    part.Offset(offset);
                }
            }
            OffsetNextParagraphs(offset);
        }

        public TextPart TryGetPartWithStartIndex(int index)
        {
            foreach (var part in parts)
            {
                if (part.FromIndex == index) return part;
            }
            return null;
        }

        /// <summary>
        /// Moves only baseIndex. Parts are not touched here.
        /// </summary>
        public void Offset(int offset)
        {
            this.baseIndex += offset;
        }

        /// <summary>
        /// Raises the owner's counter first, then returns this paragraph's incremented value.
        /// </summary>
        public int IncreasePositionVersion()
        {
            owner.IncreasePositionVersion();
            return ++positionVersion;
        }

        public int IncreaseSizeVersion()
        {
            owner.IncreaseSizeVersion();
            return ++sizeVersion;
        }

        /// <summary>
        /// Finds the part to replace by start position, not by reference. Parts from that start on
        /// and all later paragraphs shift by the length change: replacing 3 characters with 5
        /// shifts them by +2. A part with that start must exist, otherwise parts[-1] throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void Replace(TextPart replacedPart, TextPart replacementPart)
        {
            var part = parts.FirstOrDefault(x => x.FromIndex == replacedPart.FromIndex);
            int index = parts.IndexOf(part);
            OffsetAfter(parts[index].FromIndex, replacementPart.Length - parts[index].Length);
            parts[index] = replacementPart;
            IncreaseSizeVersion();
        }

        /// <summary>
        /// Writes a paragraph element holding the definition, then each part with a flag telling
        /// whether it is the last one by reference. Needs at least one part, since Last throws on
        /// an empty list.
        /// </summary>
        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("paragraph");
            definition.Save(writer);
            var lastPart = parts.Last();
            foreach (var part in parts)
            {
                bool isLastPart = part == lastPart;
                part.SaveToXml(writer, isLastPart);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each p child loads at a running index that starts at 0 and grows by each earlier part's
        /// text length, so "ab" then "cde" load at 0 and 2. Add raises the owner's size version
        /// once per part.
        /// </summary>
        public static FormattedParagraph FromXElement(FormattedText owner, XElement paragraphElem)
        {
            FormattedParagraph res = new FormattedParagraph(owner);
            res.definition = ParagraphDefinition.FromXElement(paragraphElem);
            var partsRes = paragraphElem.Elements("p");
            int index = 0;

            foreach (var partElem in partsRes)
            {
                TextPart part = TextPart.LoadFromXml(partElem, index, owner);
                res.Add(part);
                index += part.Text.Length;
            }
            return res;
        }

        /// <summary>
        /// Scans from the end, with previewPart as the right-hand neighbour. Neighbours merge when
        /// CanMerge allows and the right text has no leading or trailing space, so space-marked
        /// word boundaries survive. The backward order lets a chain collapse: "a", "b", "c" become
        /// "bc" and then "abc". Pairs that are both normalized are skipped. Concatenation keeps the
        /// total length, so nothing is offset here.
        /// </summary>
        public void MergePartsWithSameFormat()
        {
            TextPart previewPart = null;
            for (int i = parts.Count - 1; i >= 0; i--)
            {
                TextPart part = parts[i];
                if (previewPart != null && part.WasNormalized && previewPart.WasNormalized) { previewPart = part; continue; }
                if (previewPart != null && part.CanMerge(previewPart) &&
                    !previewPart.Text.StartsWith(" ") && !previewPart.Text.EndsWith(" "))
                {
                    // The right part is removed before the merged part takes the left part's slot
                    // at i.
                    parts.RemoveAt(i + 1);
                    previewPart = new TextPart(part, part.Paragraph, part.Text + previewPart.Text);
                    parts[i] = previewPart;
                }
                else
                {
                    previewPart = part;
                }
            }
        }
        /// <summary>
        /// Scans backwards so splicing pieces in at i leaves the earlier, not yet visited indices
        /// valid. A part that is not yet normalized is split when it asks to be. The pieces replace
        /// it only if they differ, meaning several pieces or one new object. parts[i] then refers
        /// to the first piece, which gets CanBreakAfter when its text ends in a space ("hello "
        /// yes, "hello" no) and is marked normalized.
        /// </summary>
        public void SplitByWhitespaces()
        {
            for (int i = parts.Count - 1; i >= 0; i--)
            {
                if (!parts[i].WasNormalized)
                {
                    if (parts[i].NeedsToBeSplitted())
                    {
                        var list = parts[i].WhitespaceSplit();
                        if (list.Count > 1 || (list.Count == 1 && parts[i] != list[0]))
                        {
                            parts.RemoveAt(i);
                            parts.InsertRange(i, list);
                        }
                    }
                    parts[i].CanBreakAfter = (parts[i].Text.EndsWith(" "));
                    parts[i].WasNormalized = true;
                }
            }
        }

        public void RemoveAt(int i)
        {
            OffsetAfter(parts[i].FromIndex, parts[i].Length);
            parts.RemoveAt(i);
            IncreaseSizeVersion();
        }

        public void InsertRange(int i, List<TextPart> parts)
        {
            foreach (var part in parts)
            {
                part.Paragraph = this;
            }
            this.parts.InsertRange(i, parts);
            IncreaseSizeVersion();
        }

        /// <summary>
        /// True only with no parts at all. A paragraph holding just the placeholder is not empty by
        /// this test.
        /// </summary>
        public bool IsEmpty()
        {
            return parts.Count == 0;
        }

        /// <summary>
        /// Looks itself up in the owner's list on every call and returns null at the end of the
        /// list.
        /// </summary>
        public FormattedParagraph GetNextParagraph()
        {
            int index = owner.Paragraphs.IndexOf(this);
            if (index + 1 < owner.Paragraphs.Count)
            {
                return owner.Paragraphs[index + 1];
            }
            return null;
        }

        /// <summary>
        /// Returns null when this is the first paragraph or is not in the list.
        /// </summary>
        public FormattedParagraph GetPreviousParagraph()
        {
            int index = owner.Paragraphs.IndexOf(this);
            if (index - 1 >= 0)
            {
                return owner.Paragraphs[index - 1];
            }
            return null;
        }

        /// <summary>
        /// Moves every part of the given paragraph to the end of this one. The list is copied first
        /// because Add removes each part from the source, which changes the source's list while it
        /// is being walked. When the paragraph styles differ, each moved part's size version is
        /// raised too. The source is left holding its empty placeholder.
        /// </summary>
        public void MergeWith(FormattedParagraph paragraph)
        {
            bool changedDefinition = false;
            if (this.definition.Style != paragraph.definition.Style)
            {
                changedDefinition = true;
            }
            foreach (var part in new List<TextPart>(paragraph.parts))
            {
                this.Add(part);
                if (changedDefinition)
                {
                    part.IncreaseSizeVersion();
                }
            }
            IncreaseSizeVersion();
        }

        /// <summary>
        /// Span from the first part's start to the last part's inclusive ToIndex, so 10 to 14 gives
        /// 5. First and Last throw on an empty list.
        /// </summary>
        public int Length
        {
            get
            {
                return parts.Last().ToIndex - parts.First().FromIndex + 1;
            }
        }

        /// <summary>
        /// Splits the Text part covering an absolute position so that a part starts there. Nothing
        /// happens before the paragraph start, past ToIndex, at an existing part start, at a part's
        /// ToIndex, or inside a non-Text part. Example: "hello" from 10 split at 12 gives "he" at
        /// 10 and "llo" at 12, each less baseIndex. Both pieces get style copies, and the original
        /// is removed and disposed.
        /// </summary>
        public void SplitAt(int position)
        {
            if (position - baseIndex < 0 || position > ToIndex) return;
            if (ContainsPartWithStartIndex(position)) return;
            TextPart part = GetPartAt(position);
            if (part == null || part.ToIndex == position) return;
            if (part.FromIndex != position && part.Type == TextPartType.Text)
            {
                int index = parts.IndexOf(part);
                TextPart newPart1 = new TextPart(
                    part.Text.Substring(0, position - part.FromIndex),
                    from: part.FromIndex - baseIndex,
                    type: part.Type,
                    inlineObject: part.InlineObject,
                    style: part.GetStyleCopy());
                newPart1.Paragraph = this;
                parts.Insert(index, newPart1);
                 
                TextPart newPart2 = new TextPart(part.Text.Substring(position - part.FromIndex), position - baseIndex, part.GetStyleCopy());
                newPart2.Paragraph = this;
                // Inserting at index and then at index + 1 pushes the original to index + 2, where
                // Remove finds it by reference.
                parts.Insert(index + 1, newPart2);
                parts.Remove(part);
                part.Dispose();
            }
        }

        /// <summary>
        /// Returns the first part whose inclusive range covers position, or null.
        /// </summary>
        public TextPart GetPartAt(int position)
        {
            foreach (TextPart part in parts)
            {
                if (part.FromIndex <= position && part.ToIndex >= position) return part;
            }
            return null;
        }

        public bool ContainsPartWithStartIndex(int index)
        {
            foreach (TextPart part in Parts)
            {
                if (part.FromIndex == index) return true;
            }
            return false;
        }

        /// <summary>
        /// Debug form "{from - to} text", with -1 bounds when there are no parts.
        /// </summary>
        public override string ToString()
        {
            return "{" + FromIndex + " - " + ToIndex + "} " + this.GetPlainText();
        }

        /// <summary>
        /// Keeps parts overlapping the range from start with the given length, leaving out a part
        /// that ends at start. Start 10 with length 5 keeps parts whose ToIndex is above 10 and
        /// whose FromIndex is below 15.
        /// </summary>
        public List<TextPart> GetParts(int start, int length)
        {
            return parts.Where(part => part.ToIndex > start && part.FromIndex < start + length).ToList();
        }

        /// <summary>
        /// Also reports empty when the first part's start equals the last part's ToIndex, so a
        /// paragraph that holds parts can still count as empty.
        /// </summary>
        public bool HasEmptyContent()
        {
            if (parts.Count == 0 || parts.First().FromIndex == parts.Last().ToIndex)
            {
                return true;
            }
            return false;
        }
    }
}
