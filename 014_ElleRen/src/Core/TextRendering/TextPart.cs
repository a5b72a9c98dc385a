/*
 * Models one run of a paragraph's text with a single style and type, or an inline object. It keeps
 * its start relative to the paragraph, so absolute indices follow the paragraph's BaseIndex.
 * Layout code splits parts at whitespace, tabs, form feeds and line breaks, tests whether
 * neighbouring parts can merge, and walks to the next or previous part through the paragraph's
 * Parts list. Changes to text or style bump a size version and index changes bump a position
 * version, each also bumping the paragraph's counter, and parts save to and load from "p" XML
 * elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Utils;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Drawing;

namespace ElleRen.Core.TextRendering
{
    [Serializable]
    public class TextPart
    {
        /// <summary>
        /// Change counters: sizeVersion grows when text or style change and is set to -1 by
        /// Dispose; positionVersion grows when the index changes.
        /// </summary>
        private int sizeVersion;
        private int positionVersion;        
        private RectangleF relativeBounds;
        private FormattedParagraph paragraph;
        /// <summary>
        /// Offset of the first character from the paragraph's BaseIndex, not an absolute index.
        /// </summary>
        private int fromIndex;
        private string text = "";
        private InlineObject inlineObject;
        private TextPartType type;
        [NonSerialized]
        private bool wasNormalized;

        private string generatedText;
        private TextStyle style;
        private bool canBreakAfter = true;
        
        public int SizeVersion
        {
            get { return sizeVersion; }
        }

        public int PositionVersion
        {
            get { return positionVersion; }
            set { positionVersion = value; }
        }

        public RectangleF RelativeBounds
        {
            get { return relativeBounds; }
            set { relativeBounds = value; }
        }

        public SizeF Size
        {
            get { return relativeBounds.Size; }
            set { relativeBounds.Size = value; }
        }

        public FormattedParagraph Paragraph
        {
            get { return paragraph; }
            set { paragraph = value; }
        }

        /// <summary>
        /// Needs a paragraph. With BaseIndex 100, fromIndex 5 and text "abc", this gives 105;
        /// ToIndex gives 108 and RelativeToIndex gives 8.
        /// </summary>
        public int FromIndex
        {
            get { return paragraph.BaseIndex + fromIndex; }
        }
        
        public int ToIndex
        {
            get { return paragraph.BaseIndex + fromIndex + text.Length; }
        }
        
        public int RelativeToIndex
        {
            get { return fromIndex + text.Length; }
        }

        public InlineObject InlineObject
        {
            get { return inlineObject; }
        }

        public TextPartType Type
        {
            get { return type; }
        }

        public bool WasNormalized
        {
            get { return wasNormalized; }
            set { wasNormalized = value; }
        }

        public string Text
        {
            get
            {
                // A null text is replaced by an empty string on read, so callers of Text never see
                // null.
                if (text == null) text = "";
                return text; 
            }
        }

        public int Length
        {
            get { if (text == null) return 0; return text.Length; }
        }

        public string GeneratedText
        {
            get { return generatedText; }
            set
            {
                // Null becomes empty. The length difference is measured against the old text
                // before that text is replaced, and later parts are shifted by it: replacing "12"
                // with "123" shifts them by 1. The size version is then bumped for the changed
                // text.
                generatedText = value ?? "";

                //offset the length of the text
                int diff = generatedText.Length - text.Length;
                if (diff != 0)
                {
                    paragraph.OffsetAfter(this, diff);
                }

                text = generatedText;
                IncreaseSizeVersion();
            }
        }

        public TextStyle Style
        {
            get
            {
                // With no style of its own, the part takes the TextStyle of the paragraph
                // definition's style, so the getter can return a style this part does not hold.
                // The setter's comparison and GetStyleCopy use the part's own field instead.
                if (style == null && paragraph != null && paragraph.Definition != null && paragraph.Definition.Style !=null)
                {
                    return paragraph.Definition.Style.TextStyle;
                }
                return style;
            }
            set
            {                
                // Compares against the part's own style field, so setting a value equal to it
                // leaves the size version unchanged.
                if(!AreEquals(style, value)) IncreaseSizeVersion();

                style = value; 
            }
        }

        public bool CanBreakAfter
        {
            get { return canBreakAfter; }
            set { canBreakAfter = value; }
        }
        
        /// <summary>
        /// Characters treated as break points when splitting: space, tab, carriage return, line
        /// feed and form feed.
        /// </summary>
        private static readonly char[] whiteSpaces = new[] { ' ', '\t', '\r', '\n', '\f' };
        /// <summary>
        /// Caches the NeedsToBeSplitted answer after its first computation for a Text part.
        /// </summary>
        private bool? needsToBeSplitted;

        private TextPart()
        { }

        public TextPart(TextPart part, FormattedParagraph paragraph, InlineObject newObject)
            : this(part, paragraph)
        {
            this.inlineObject = newObject;
            inlineObject.Container = this;
        }

        public TextPart(TextPart part, FormattedParagraph paragraph, string newText)
            : this(part, paragraph)
        {
            this.text = newText;
        }

        public TextPart(TextPart part, FormattedParagraph paragraph, int newIndex)
            : this(part, paragraph)
        {
            this.fromIndex = newIndex;
        }

        public TextPart(TextPart part, FormattedParagraph paragraph, string newText, int newIndex)
            : this(part, paragraph)
        {
            this.text = newText;
            this.fromIndex = newIndex;
        }

        /// <summary>
        /// Copies the index, style, text, bounds and type, and deep-copies any inline object so the
        /// copy has its own object. The versions, the split cache and CanBreakAfter are not copied,
        /// and the part joins the given paragraph.
        /// </summary>
        public TextPart(TextPart part, FormattedParagraph paragraph)
            :this()
        {
            this.fromIndex = part.fromIndex;
            this.style = part.style;
            this.text = part.text;
            if (part.inlineObject != null)
            {
                this.inlineObject = part.inlineObject.DeepCopy();
                inlineObject.Container = this;
            }
            this.relativeBounds = part.relativeBounds;
            this.type = part.type;
            this.paragraph = paragraph;
        }

        public TextPart(string text, int fromIndex, TextStyle style)
            : this()
        {
            this.text = text;
            this.fromIndex = fromIndex;
            this.style = style;
        }

        public TextPart(string text, int fromIndex, TextPartType type, InlineObject obj, TextStyle style)
            : this()
        {
            this.text = text;
            this.fromIndex = fromIndex;
            this.type = type;
            this.style = style;
            this.inlineObject = obj;
        }

        public bool ContainsWhitespace()
        {
            return text.IndexOfAny(whiteSpaces, 0) != -1;
        }

        /// <summary>
        /// Non-Text parts never need splitting. For Text parts, the whitespace check runs once and
        /// is then served from the cache.
        /// </summary>
        public bool NeedsToBeSplitted()
        {
            if (type != TextPartType.Text) return false;

            if (!needsToBeSplitted.HasValue) needsToBeSplitted = text.IndexOfAny(whiteSpaces, 0) != -1;

            return needsToBeSplitted.Value;
        }

        /// <summary>
        /// Splits at the last whitespace character, which goes with the tail: "ab cd" at relative
        /// index 0 gives "ab" at 0 and " cd" at 2. Without whitespace the list is empty. The new
        /// parts keep the style but are given no paragraph.
        /// </summary>
        public List<TextPart> LastWhitespaceSplit()
        {
            List<TextPart> parts = new List<TextPart>();

            int index = text.LastIndexOfAny(whiteSpaces);
            if (index != -1)
            {
                parts.Add(new TextPart(text.Substring(0, index), fromIndex, style));
                parts.Add(new TextPart(text.Substring(index, text.Length - index), fromIndex + index, style));
            }

            return parts;
        }

        public List<TextPart> WhitespaceSplit()
        {
            if (text == null) text = "";

            // Parts that are not plain Text, or that hold an inline object, come back unsplit in a
            // list containing this instance.
            if (type != TextPartType.Text || inlineObject != null) return new List<TextPart>() { this };

            List<TextPart> parts = new List<TextPart>();
            int start = 0;
            int index = -1;
            // Spaces and carriage returns stay attached to the end of the preceding text. Tabs,
            // form feeds and line feeds become parts of their own, the last two typed PageBreak
            // and LineBreak. For "ab cd\tx" at relative index 0, the result is "ab " at 0, "cd" at
            // 3, "\t" at 5 and "x" at 6.
            while ((index = text.IndexOfAny(whiteSpaces, index + 1)) != -1)
            {                
                if (text[index] == '\t')
                {
                    if (index - start > 0)
                    {
                        parts.Add(new TextPart(text.Substring(start, index - start), fromIndex + start, style) { paragraph = this.paragraph });
                    }
                    parts.Add(new TextPart("\t", fromIndex + index, style) { paragraph = this.paragraph });
                }
                else if (text[index] == '\f')
                {
                    if (index - start > 0)
                    {
                        parts.Add(new TextPart(text.Substring(start, index - start), fromIndex + start, style) { paragraph = this.paragraph });
                    }
                    parts.Add(new TextPart("\f", fromIndex + index, style) { paragraph = this.paragraph, type = TextPartType.PageBreak });                        
                }
                else if (text[index] == '\n')
                {
                    if (index - start > 0)
                    {
                        parts.Add(new TextPart(text.Substring(start, index - start), fromIndex + start, style) { paragraph = this.paragraph });
                    }
                    parts.Add(new TextPart("\n", fromIndex + index, style) { paragraph = this.paragraph, type = TextPartType.LineBreak });
                }
                else
                {
                    parts.Add(new TextPart(text.Substring(start, index - start + 1), fromIndex + start, style) { paragraph = this.paragraph });
                }

                start = index + 1;
            }

            if (text.Length - start > 0)
            {
                parts.Add(new TextPart(text.Substring(start, text.Length - start), fromIndex + start, style) { paragraph = this.paragraph });
            }

            return parts;
        }

        public List<TextPart> LineSplit()
        {
            if (text == null) text = "";

            if (type != TextPartType.Text || inlineObject != null) return new List<TextPart>() { this };

            List<TextPart> parts = new List<TextPart>();
            int start = 0;
            int index = -1;
            // Each FormattedText.NewLine occurrence becomes a LineBreak part, and scanning resumes
            // after the full newline length.
            while ((index = text.IndexOf(FormattedText.NewLine, index + 1)) != -1)
            {
                if (index - start > 0)
                {
                    parts.Add(new TextPart(text.Substring(start, index - start), fromIndex + start, style) { paragraph = this.paragraph });
                }
                parts.Add(new TextPart(FormattedText.NewLine, fromIndex + index, style) { type = TextPartType.LineBreak, paragraph = this.paragraph });
                start = index + FormattedText.NewLine.Length;
            }

            // When no newline is found, the original instance is returned in a one-item list, not
            // a copy.
            if (parts.Count == 0)
            {
                parts.Add(this);
                return parts;
            }

            if (text.Length - start > 0)
            {
                // Only the text after the last newline goes into a new FormattedParagraph built
                // from the current paragraph's owner and the paragraph itself; the parts before it
                // stay in this part's paragraph.
                parts.Add(new TextPart(text.Substring(start, text.Length - start), fromIndex + start, style) { paragraph = new FormattedParagraph(paragraph.Owner, paragraph) });
            }

            return parts;
        }

        /// <summary>
        /// Merging needs two plain Text parts without inline objects, this part ending in a letter
        /// or digit, neither text being a lone tab or form feed, and equal effective styles. So
        /// "word" can merge with a following "s" of the same style, but "word " cannot merge with
        /// anything.
        /// </summary>
        public bool CanMerge(TextPart part)
        {
            if (part.inlineObject != null || inlineObject != null) return false;
            if (part.type != TextPartType.Text || type != TextPartType.Text) return false;
            if (text.Length == 0 || !char.IsLetterOrDigit(text[text.Length - 1])) return false;
            if (text == "\t" || part.text == "\t") return false;
            if (text == "\f" || part.text == "\f") return false;

            return AreEquals(this.Style, part.Style);
        }

        /// <summary>
        /// Reference-equal styles, including two nulls, are equal. A null first style against a
        /// non-null second style is not. Otherwise TextStyle.Equals decides.
        /// </summary>
        private bool AreEquals(TextStyle style1, TextStyle style2)
        {
            if ((object)style1 == (object)style2) return true;

            if (style1 == null) return false;

            if (style1.Equals(style2)) return true;

            return false;
        }

        /// <summary>
        /// Looser than CanMerge because the text content is not checked, but both parts must belong
        /// to the same paragraph instance.
        /// </summary>
        public bool CanMergeSentence(TextPart part)
        {
            //can not merge two parts of different paragraphs
            if (part.paragraph != paragraph) return false;

            if (part.inlineObject != null || inlineObject != null) return false;
            if (part.type != TextPartType.Text || type != TextPartType.Text) return false;

            return AreEquals(this.Style, part.Style);
        }

        #region Save & Load

        /// <summary>
        /// Only the style name is written, and LoadFromXml resolves it through the parent's
        /// UsedStyles. The type attribute is left out for Text, which TypeFromString gives by
        /// default. Inline object bounds are saved with the object, and the location only when it
        /// is not the origin.
        /// </summary>
        public void SaveToXml(XmlTextWriter writer, bool isLast)
        {
            writer.WriteStartElement("p");
            if (style != null) writer.WriteAttributeString("s", style.Name);
            if (type != TextPartType.Text) writer.WriteAttributeString("type", TypeToString(type));

            writer.WriteElementString("t", AdjustText(text, isLast));

            if (inlineObject != null)
            {
                writer.WriteStartElement("object");

                if (!relativeBounds.Location.IsEmpty) writer.WriteAttributeString("location", XmlUtils.PointToString(relativeBounds.Location));
                writer.WriteAttributeString("size", XmlUtils.SizeToString(relativeBounds.Size));

                inlineObject.SaveToXml(writer);

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Form feeds are saved as spaces, and a newline is appended after the last part;
        /// LoadFromXml removes every line feed again.
        /// </summary>
        private string AdjustText(string text, bool isLast)
        {
            return text.Replace("\f", " ") + (isLast ? "\n" : "");
        }

        public static TextPart LoadFromXml(XElement elem, int partIndex, FormattedText parent)
        {
            string text = XmlUtils.GetValue(elem.Element("t"));
            // All line feeds are dropped from the loaded text; LineBreak parts get
            // FormattedText.NewLine back below.
            if (text != null) text = text.Replace("\n", "");
            int index = partIndex;

            TextStyle style = null;

            string styleName = XmlUtils.GetValue(elem.Attribute("s"));
            if (!string.IsNullOrEmpty(styleName) && parent.UsedStyles.ContainsKey(styleName))
            {
                // A new TextStyle is built from the named entry in UsedStyles. When the name is
                // missing or unknown, an inline style element is read instead.
                style = new TextStyle(parent.UsedStyles[styleName]);
            }
            else
            {
                style = TextStyle.LoadFromXml(elem.Element("style"));
            }

            TextPart part = new TextPart(text, index, style);

            part.type = TypeFromString(XmlUtils.GetValue(elem.Attribute("type")));
            if (part.type == TextPartType.LineBreak) part.text = FormattedText.NewLine;

            var objectElem = elem.Element("object");
            if (objectElem != null)
            {
                // A loaded object is pointed back at the part, and the part's Size is set from the
                // object's Size.
                part.inlineObject = InlineObject.LoadFromXml(objectElem);
                if (part.inlineObject != null)
                {
                    part.inlineObject.Container = part;
                    part.Size = part.inlineObject.Size;
                }
            }

            return part;
        }

        public static string TypeToString(TextPartType type)
        {
            switch (type)
            {
                case TextPartType.LineBreak: return "LineBreak";
                case TextPartType.Marked: return "Marked";
                case TextPartType.MarkedStart: return "MarkedStart";
                case TextPartType.MarkedEnd: return "MarkedEnd";
                case TextPartType.NonSplittable: return "NonSplittable";
                case TextPartType.PageBreak: return "PageBreak";
                case TextPartType.ParagraphBreak: return "ParagraphBreak";
                case TextPartType.SectionBreak: return "SectionBreak";
                case TextPartType.Text: return "Text";
            }

            return "";
        }

        /// <summary>
        /// Unknown or missing strings map to Text. TypeToString returns an empty string only for
        /// values outside its list, so those values load as Text.
        /// </summary>
        public static TextPartType TypeFromString(string type)
        {
            switch (type)
            {
                case "LineBreak": return TextPartType.LineBreak;
                case "Marked": return TextPartType.Marked;
                case "MarkedStart": return TextPartType.MarkedStart;
                case "MarkedEnd": return TextPartType.MarkedEnd;
                case "NonSplittable": return TextPartType.NonSplittable;
                case "PageBreak": return TextPartType.PageBreak;
                case "ParagraphBreak": return TextPartType.ParagraphBreak;
                case "SectionBreak": return TextPartType.SectionBreak;
                case "Text": return TextPartType.Text;
            }

            return TextPartType.Text;
        }
        #endregion

        /// <summary>
        /// Shares the inline object instead of copying it, and points that object's Container at
        /// the new part. The paragraph and the versions are not copied.
        /// </summary>
        public TextPart ShallowCopy()
        {
            TextPart part = new TextPart();
            part.relativeBounds = this.relativeBounds;
            part.fromIndex = this.fromIndex;
            part.style = this.style;
            part.text = this.text;
            part.inlineObject = this.inlineObject;
            if (part.inlineObject != null) part.inlineObject.Container = part;
            part.type = this.type;

            return part;
        }

        public void Offset(int offset)
        {
            this.fromIndex += offset;
        }

        /// <summary>
        /// Marks the part by setting the size version to -1; nothing is released.
        /// </summary>
        public void Dispose()
        {
            sizeVersion = -1;
        }

        /// <summary>
        /// Returns a new part copied from part1, in part1's paragraph, with part2's text appended.
        /// Both inputs are left unchanged.
        /// </summary>
        public static TextPart MergeSentence(TextPart part1, TextPart part2)
        {
            TextPart newPart =
                new TextPart(part1, part1.paragraph); //copy of the starting part

            //adding the text
            newPart.text = newPart.text + part2.text;

            return newPart;
        }

        public override string ToString()
        {
            return "{" + type + ", " + FromIndex + "-" + ToIndex + "} " + text + (inlineObject == null ? "" : " [" + inlineObject.ToString() + "]");
        }

        /// <summary>
        /// Bumps the paragraph's counter first, so the part needs a paragraph.
        /// </summary>
        public int IncreaseSizeVersion()
        {
            paragraph.IncreaseSizeVersion();

            this.sizeVersion++;
            return sizeVersion;
        }

        public int IncreasePositionVersion()
        {
            paragraph.IncreasePositionVersion();

            this.positionVersion++;
            return positionVersion;
        }

        /// <summary>
        /// Sets the relative index directly and records it as a position change.
        /// </summary>
        internal void UpdateIndex(int i)
        {
            fromIndex = i;
            this.IncreasePositionVersion();
        }

        /// <summary>
        /// Finds this part with a linear IndexOf search. Past the paragraph's end it returns null
        /// when insideParagraph is set; otherwise it returns the first part of the next paragraph,
        /// or null when there is none.
        /// </summary>
        public TextPart GetNextPart(bool insideParagraph)
        {
            int index = paragraph.Parts.IndexOf(this);
            if (index + 1 < paragraph.Parts.Count) return paragraph.Parts[index + 1];

            if (insideParagraph) return null;

            //goes to the next paragraph
            FormattedParagraph p = paragraph.GetNextParagraph();
            return p == null ? null : p.Parts.First();
        }

        /// <summary>
        /// Mirror of GetNextPart: before the first part it moves to the previous paragraph's last
        /// part, unless insideParagraph is set.
        /// </summary>
        public TextPart GetPreviousPart(bool insideParagraph)
        {
            int index = paragraph.Parts.IndexOf(this);
            if (index - 1 >= 0) return paragraph.Parts[index - 1];

            if (insideParagraph) return null;

            //goes to the previous paragraph
            FormattedParagraph p = paragraph.GetPreviousParagraph();
            return p == null ? null : p.Parts.Last();
        }

        /// <summary>
        /// Copies the part's own style field, not the paragraph fallback that the Style getter may
        /// return.
        /// </summary>
        public TextStyle GetStyleCopy()
        {
            return TextStyle.Copy(style);
        }
    }
}
