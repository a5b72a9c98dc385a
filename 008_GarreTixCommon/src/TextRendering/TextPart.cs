/*
 * Represents one run of paragraph text with a single style and type, which may carry an inline
 * object, and tracks its position and layout size inside a FormattedParagraph. A part stores an
 * index relative to its paragraph and resolves absolute positions through the paragraph's
 * BaseIndex, so most members need Paragraph to be set. The split methods break a part at
 * whitespace, tabs, form feeds, line breaks and changes of text direction, while the merge checks
 * decide when neighbouring parts may be joined. Changes to text, style or index raise version
 * counters on both the part and its paragraph. SaveToXml and LoadFromXml write and read a part as
 * a "p" element.
 */
using System.Drawing;

using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;

using System.Xml.Linq;

namespace GarreTix.Common.TextRendering;

[Serializable]
public class TextPart {
    /// <summary>
    /// Raised by IncreaseSizeVersion when the text or style changes; Dispose sets it to -1.
    /// </summary>
    private int sizeVersion;
    public int SizeVersion => sizeVersion;

    private int positionVersion;
    public int PositionVersion { get => positionVersion; set => positionVersion = value; }

    private string text = "";
    private bool isRightToLeft;
    public bool IsRightToLeft => isRightToLeft;

    /// <summary>
    /// Layout bounds in millimetres; SizeInMM reads and writes only the size. SaveToXml writes
    /// these bounds for parts that carry an inline object.
    /// </summary>
    private RectangleF relativeBoundsInMM;
    public RectangleF RelativeBoundsInMM { get => relativeBoundsInMM; set => relativeBoundsInMM = value; }
    public SizeF SizeInMM { get => relativeBoundsInMM.Size; set => relativeBoundsInMM.Size = value; }

    private FormattedParagraph paragraph;
    public FormattedParagraph Paragraph { get => paragraph; set => paragraph = value; }

    /// <summary>
    /// Start offset relative to the owning paragraph. Example: BaseIndex 40, fromIndex 3 and text
    /// "abc" give FromIndex 43 and ToIndex 46.
    /// </summary>
    private int fromIndex;
    /// <summary>
    /// Absolute index inside parent
    /// </summary>
    public int FromIndex => paragraph.BaseIndex + fromIndex;
    /// <summary>
    /// Exclusive to index inside parent
    /// </summary>
    public int ToIndex => paragraph.BaseIndex + fromIndex + (text?.Length ?? 0);
    /// <summary>
    /// Exclusive to index inside paragraph
    /// </summary>
    public int RelativeToIndex => fromIndex + text.Length;

    private InlineObject inlineObject;
    public InlineObject InlineObject => inlineObject;

    private TextPartType type;
    public TextPartType Type => type;

    /// <summary>
    /// Excluded from serialization, so a deserialized part starts with false.
    /// </summary>
    [NonSerialized]
    private bool wasNormalized;
    public bool WasNormalized { get => wasNormalized; set => wasNormalized = value; }

    public string Text { get {
            if (text == null) {
                text = "";
            }
            return text;
        }
    }

    public int Length {
        get {
            if (text == null) {
                return 0;
            }
            return text.Length;
        }
    }

    private string generatedText;
    public string GeneratedText {
        get => generatedText;
        // Following parts are shifted by the length difference before text is replaced, because
        // the difference is computed from the old text. Example: old text "9" and new value "10"
        // give lengthDif 1 and OffsetAfter(this, 1).
        set {
            if (value == null) {
                value = "";
            }
            generatedText = value;
            int lengthDif = generatedText.Length - text.Length;
            if (lengthDif != 0) {
                paragraph.OffsetAfter(this, lengthDif);
            }
            text = generatedText;
            IncreaseSizeVersion();
        }
    }

    private TextStyle style;
    /// <summary>
    /// With no own style the getter falls back to the paragraph definition's TextStyle. The setter
    /// stores only the part's own style and raises the size version only when AreEquals reports a
    /// difference, so assigning an equal style does not invalidate layout.
    /// </summary>
    public TextStyle Style {
        get {
            if (style == null && paragraph != null && paragraph.Definition != null
                && paragraph.Definition.Style != null) {
                return paragraph.Definition.Style.TextStyle;
            }
            return style;
        }
        set {
            if (!AreEquals(style, value)) {
                IncreaseSizeVersion();
            }
            style = value;
        }
    }

    private bool canBreakAfter = true;
    public bool CanBreakAfter { get => canBreakAfter; set => canBreakAfter = value; }

    /// <summary>
    /// Used by the other constructors and by ShallowCopy; leaves the text empty.
    /// </summary>
    private TextPart() : base() {
    }

    /// <summary>
    /// The inline object deep-copied by the copy constructor is replaced with newObject, and
    /// newObject's Container is pointed at this part.
    /// </summary>
    public TextPart(TextPart part, FormattedParagraph paragraph, InlineObject newObject)
             : this(part, paragraph) {
        inlineObject = newObject;
        inlineObject.Container = this;
    }

    public TextPart(TextPart part, FormattedParagraph paragraph, InlineObject newObject, TextPartType type)
             : this(part, paragraph, newObject) {
        this.type = type;
    }

    /// <summary>
    /// Takes newText instead of part's text and recomputes the direction flag from it.
    /// </summary>
    public TextPart(TextPart part, FormattedParagraph paragraph, string newText)
             : this(part, paragraph) {
        text = newText;
        SetRightToLeft();
    }

    public TextPart(TextPart part, FormattedParagraph paragraph, int newIndex)
             : this(part, paragraph) {
        fromIndex = newIndex;
    }

    public TextPart(TextPart part, FormattedParagraph paragraph, string newText, int newIndex)
             : this(part, paragraph) {
        text = newText;
        fromIndex = newIndex;
        SetRightToLeft();
    }

    /// <summary>
    /// Copies text, the style reference, index, bounds, type, break flag and direction from part.
    /// Any inline object is deep-copied and attached to the new part. Version counters, generated
    /// text and the cached split decision are not copied and start fresh.
    /// </summary>
    public TextPart(TextPart part, FormattedParagraph paragraph)
             : this() {
        fromIndex = part.fromIndex;
        style = part.style;
        text = part.text;
        canBreakAfter = part.canBreakAfter;
        if (part.inlineObject != null) {
            inlineObject = part.inlineObject.DeepCopy();
            inlineObject.Container = this;
        }
        relativeBoundsInMM = part.relativeBoundsInMM;
        type = part.type;
        this.paragraph = paragraph;
        isRightToLeft = part.isRightToLeft;
    }

    /// <summary>
    /// Creates a part with no paragraph, which must be assigned before FromIndex, ToIndex or the
    /// version methods are used.
    /// </summary>
    public TextPart(string text, int fromIndex, TextStyle style) : this() {
        this.text = text;
        this.fromIndex = fromIndex;
        this.style = style;
        SetRightToLeft();
    }

    public TextPart(string text, int fromIndex, TextPartType type, InlineObject obj, TextStyle style) : this() {
        this.text = text;
        this.fromIndex = fromIndex;
        this.type = type;
        this.style = style;
        this.inlineObject = obj;
        SetRightToLeft();
    }

    /// <summary>
    /// The last character before trailing whitespace decides the flag. Example: "abc " checks 'c'
    /// and leaves the flag false. Null or whitespace-only text leaves the flag unchanged.
    /// </summary>
    private void SetRightToLeft() {
        if (!string.IsNullOrWhiteSpace(text)) {
            char c1 = text.TrimEnd().Last();
            isRightToLeft = (c1 >= 0x591 && c1 <= 0x7ff);
        }
    }

    private static readonly char[] whiteSpaces = [' ', '\t', '\r', '\n', '\f'];

    public bool ContainsWhitespace() {
        return text.IndexOfAny(whiteSpaces, 0) != -1;
    }

    private bool? needsToBeSplitted;
    /// <summary>
    /// The result is cached after the first call with non-null text. On a null bool?, |= gives true
    /// when whitespace is present and stays null otherwise, so ??= checks for characters in
    /// 0x591–0x7FF only in that case. Example: "ab cd" caches true and "abc" caches false.
    /// </summary>
    public bool NeedsToBeSplitted() {
        if (!needsToBeSplitted.HasValue) {
            if (text == null) {
                return false;
            }

            needsToBeSplitted |= text.IndexOfAny(whiteSpaces, 0) != -1;
            needsToBeSplitted ??= (text.Any(t => t >= 0x591 && t <= 0x7ff));
        }
        return needsToBeSplitted.Value;
    }

    /// <summary>
    /// Splits at the last separator, so the second part starts with it. Example: "ab cd" gives "ab"
    /// at fromIndex and " cd" at fromIndex+2. With no separator the list is empty rather than
    /// [this], and the new parts have the style but no paragraph or type.
    /// </summary>
    public List<TextPart> LastWhitespaceSplit() {
        List<TextPart> parts = [];
        int index = text.LastIndexOfAny(whiteSpaces);
        if (index != -1) {
            parts.Add(new TextPart(text[..index], fromIndex, style));
            parts.Add(new TextPart(text[index..].ToString(), fromIndex + index, style));
        }
        return parts;
    }

    public List<TextPart> WhitespaceSplit() {
        if (text == null) {
            text = "";
        }

        // Operator precedence makes this (neither Text nor Marked) or (has an inline object and is
        // not Marked). Other types and Text parts with an inline object are returned unsplit,
        // while Marked parts are split even when they carry an object.
        if (type != TextPartType.Text && type != TextPartType.Marked || inlineObject != null && type != TextPartType.Marked) {
            return [this];
        }

        List<TextPart> parts = [];
        int i0 = 0, i1 = -1;
        // Each returned position ends a segment. Example: for "ab cd" the space at 2 is returned
        // and "ab " is added; the rest, "cd", is added after the loop at fromIndex+3.
        while ((i1 = GetIndexOfAnySplitChar(text, i1 + 1)) != -1) {
            // Tab, form feed and line feed each become a one-character part of their own, after
            // the preceding text when it is not empty. The form feed part is typed PageBreak and
            // the line feed part LineBreak.
            if (text[i1] == '\t') {
                if (i1 - i0 > 0) {
                    parts.Add(new TextPart(text.Substring(i0, i1 - i0), fromIndex + i0, style) { paragraph = paragraph, type = type, inlineObject = this.inlineObject });
                }
                parts.Add(new TextPart("\t", fromIndex + i1, style) { paragraph = paragraph, type = type, inlineObject = this.inlineObject });
            }
            else if (text[i1] == '\f') {
                if (i1 - i0 > 0) {
                    parts.Add(new TextPart(text.Substring(i0, i1 - i0), fromIndex + i0, style) { paragraph = paragraph, type = type, inlineObject = this.inlineObject });
                }
                parts.Add(new TextPart("\f", fromIndex + i1, style) { paragraph = paragraph, type = TextPartType.PageBreak, inlineObject = this.inlineObject });
            }
            else if (text[i1] == '\n') {
                if (i1 - i0 > 0) {
                    parts.Add(new TextPart(text.Substring(i0, i1 - i0), fromIndex + i0, style) { paragraph = paragraph, type = type, inlineObject = this.inlineObject });
                }
                parts.Add(new TextPart("\n", fromIndex + i1, style) { paragraph = paragraph, type = TextPartType.LineBreak, inlineObject = this.inlineObject });
            }
            else {
                // For spaces, carriage returns and direction changes the segment includes the
                // character at i1, so a space stays at the end of the word before it.
                parts.Add(new TextPart(text.Substring(i0, i1 - i0 + 1), fromIndex + i0, style) { paragraph = paragraph, type = type, inlineObject = this.inlineObject });
            }
            i0 = i1 + 1;
        }
        if (text.Length - i0 > 0) {
            parts.Add(new TextPart(text.Substring(i0, text.Length - i0), fromIndex + i0, style) { paragraph = paragraph, type = type, inlineObject = this.inlineObject });
        }
        return parts;
    }

    /// <summary>
    /// Searches from index + 1 for the next separator, or for the last character before a switch
    /// between characters inside and outside 0x591–0x7FF. For an index above 0, the direction is
    /// seeded from text[index]; otherwise it comes from the first character examined. Returns -1
    /// when nothing is found or when index is past the end.
    /// </summary>
    private int GetIndexOfAnySplitChar(string text, int index) {
        if (index >= text.Length) {
            return -1;
        }
        bool? leftToRight = null;
        if (index > 0) {
            leftToRight = IsLeftToRightChar(text[index]);
        }
        for (int i = index + 1; i < text.Length; i++) {
            char c = text[i];
            if (c == ' ' || c == '\t' || c == '\r' || c == '\n' || c == '\f') {
                return i;
            }
            else if (c >= 0x591 && c <= 0x7ff) {
                if (leftToRight.HasValue) { 
                    if (leftToRight.Value) {
                        return i - 1;
                    }
                }
                else {
                    leftToRight = false;
                }
            }
            else {
                if (leftToRight.HasValue) {
                    if (!leftToRight.Value) {
                        return i - 1;
                    }
                }
                else {
                    leftToRight = true;
                }
            }
        }
        return -1;
    }

    private bool IsLeftToRightChar(char c) {
        return c < 0x591 || c > 0x7ff;
    }

    /// <summary>
    /// Each FormattedText.NewLine becomes a LineBreak part and the text between occurrences becomes
    /// ordinary parts. Non-text parts, parts with an inline object and text without a newline come
    /// back as [this].
    /// </summary>
    public List<TextPart> LineSplit() {
        if (text == null) {
            text = "";
        }
        if (type != TextPartType.Text || inlineObject != null) {
            return [this];
        }
        List<TextPart> parts = [];
        int i0 = 0, i1 = -1;
        while ((i1 = text.IndexOf(FormattedText.NewLine, i1 + 1)) != -1) {
            if (i1 - i0 > 0) {
                parts.Add(new TextPart(text.Substring(i0, i1 - i0), fromIndex + i0, style) { paragraph = paragraph });
            }
            parts.Add(new TextPart(FormattedText.NewLine, fromIndex + i1, style) { type = TextPartType.LineBreak, paragraph = paragraph });
            i0 = i1 + FormattedText.NewLine.Length;
        }
        if (parts.Count == 0) {
            parts.Add(this);
            return parts;
        }
        if (text.Length - i0 > 0) {
            // The trailing remainder gets a new FormattedParagraph built from the owner and this
            // paragraph, while the earlier pieces share this part's paragraph.
            parts.Add(new TextPart(text.Substring(i0, text.Length - i0), fromIndex + i0, style) { paragraph = new FormattedParagraph(paragraph.Owner, paragraph) });
        }
        return parts;
    }

    /// <summary>
    /// Both parts must be plain Text parts without inline objects. This part must be non-empty and
    /// end with a letter or digit, neither may be a lone tab or form feed, and the effective styles
    /// must be equal. Example: "abc" followed by "def" in the same style can merge, but "abc,"
    /// cannot.
    /// </summary>
    public bool CanMerge(TextPart part) {
        if (part.inlineObject != null || this.inlineObject != null) {
            return false;
        }
        if (part.type != TextPartType.Text || this.type != TextPartType.Text
            || text.Length == 0 || !char.IsLetterOrDigit(text[^1])) {
            return false;
        }
        if (text == "\t" || part.text == "\t") {
            return false;
        }
        if (text == "\f" || part.text == "\f") {
            return false;
        }
        return AreEquals(this.Style, part.Style);
    }

    /// <summary>
    /// True for the same reference, including when both are null. A null style1 against a non-null
    /// style2 is false; otherwise the result comes from style1.Equals.
    /// </summary>
    private bool AreEquals(TextStyle? style1, TextStyle? style2) {
        if (style1 == style2) { 
            return true;
        }
        if (style1 == null) {
            return false;
        }
        if (style1.Equals(style2)) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Unlike CanMerge, this requires the same paragraph instance but ignores the last character,
    /// tabs and form feeds.
    /// </summary>
    public bool CanMergeSentence(TextPart part) {
        if (!ReferenceEquals(part.paragraph, paragraph)) {
            return false;
        }
        if (part.inlineObject != null || inlineObject != null) {
            return false;
        }
        if (part.type != TextPartType.Text || type != TextPartType.Text) {
            return false;
        }
        return AreEquals(Style, part.Style);
    }

    /// <summary>
    /// The type attribute is written only when it is not Text. An object element gets "sz" always
    /// and "loc" only when the location is not (0,0), followed by the object's own XML.
    /// </summary>
    public void SaveToXml(System.Xml.XmlTextWriter writer, bool isLast) {
        writer.WriteStartElement("p");
        if (style != null) {
            writer.WriteAttributeString("s", style.Name);
        }
        if (type != TextPartType.Text) {
            writer.WriteAttributeString("type", TypeToString(type));
        }
        writer.WriteElementString("t", AdjustTextForXmlOutput(text, isLast));
        if (inlineObject != null) {
            writer.WriteStartElement("object");
            if (!relativeBoundsInMM.Location.IsEmpty) {
                writer.WriteAttributeString("loc", XmlUtils.PointToString(relativeBoundsInMM.Location));
            }
            writer.WriteAttributeString("sz", XmlUtils.SizeToString(relativeBoundsInMM.Size));
            inlineObject.SaveToXml(writer);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Normalises line endings to CRLF, writes form feeds as spaces and appends CRLF to the last
    /// part. Example: "a\nb" becomes "a\r\nb".
    /// </summary>
    private string? AdjustTextForXmlOutput(string text, bool isLast) {
        return text?.Replace("\r\n", "\n").Replace("\n", "\r\n").Replace("\f", " ") + (isLast ? "\r\n" : "");
    }

    /// <summary>
    /// The part is created with partIndex as its paragraph-relative start and with no paragraph
    /// set.
    /// </summary>
    public static TextPart? LoadFromXml(XElement elem, int partIndex, FormattedText parent) {
        string text = XmlUtils.GetValue(elem.Element("t"));
        if (text != null) {
            // Removing every line ending strips the CRLF endings added on save (the project reader
            // does not normalise them to LF). Break parts get their separator back from the type below.
            text = text.Replace("\r\n", "").Replace("\n", "");
        }
        int fromIndex = partIndex;
        TextStyle? style = null;
        string styleName = XmlUtils.GetValue(elem.Attribute("s"));
        // A named style found in parent.UsedStyles is copied; otherwise the style is read from a
        // nested "style" element.
        if (!string.IsNullOrEmpty(styleName) && parent.UsedStyles.ContainsKey(styleName)) {
            style = new TextStyle(parent.UsedStyles[styleName]);
        }
        else {
            style = TextStyle.FromXElement(elem.Element("style"));
        }

        TextPart part = new TextPart(text, fromIndex, style);
        part.type = TypeFromString(XmlUtils.GetValue(elem.Attribute("type")));
        // Break text is restored from the type, because line endings were removed above and form
        // feeds were saved as spaces.
        if (part.type == TextPartType.LineBreak) {
            part.text = FormattedText.NewLine;
        }
        else if (part.type == TextPartType.PageBreak) {
            part.text = FormattedText.NewPage;
        }
        XElement? objectElem = elem.Element("object");
        if (objectElem != null) {
            part.inlineObject = InlineObject.LoadFromXml(objectElem);
            if (part.inlineObject != null) {
                part.inlineObject.Container = part;
                part.SizeInMM = part.inlineObject.SizeInMM;
            }
            // An object part with empty text gets a single space so that it still spans one
            // character.
            if (string.IsNullOrEmpty(part.text)) {
                part.text = " ";
            }
        }

        return part;
    }

    public static string TypeToString(TextPartType type) {
        return type switch {
            TextPartType.LineBreak => "LineBreak",
            TextPartType.Marked => "Marked",
            TextPartType.MarkedStart => "MarkedStart",
            TextPartType.MarkedEnd => "MarkedEnd",
            TextPartType.NonSplittable => "NonSplittable",
            TextPartType.PageBreak => "PageBreak",
            TextPartType.ParagraphBreak => "ParagraphBreak",
            TextPartType.SectionBreak => "SectionBreak",
            TextPartType.Text => "Text",
            _ => "",
        };
    }

    /// <summary>
    /// Unknown names and a missing attribute map to Text, the type SaveToXml leaves unwritten.
    /// </summary>
    public static TextPartType TypeFromString(string type) {
        return type switch {
            "LineBreak" => TextPartType.LineBreak,
            "Marked" => TextPartType.Marked,
            "MarkedStart" => TextPartType.MarkedStart,
            "MarkedEnd" => TextPartType.MarkedEnd,
            "NonSplittable" => TextPartType.NonSplittable,
            "PageBreak" => TextPartType.PageBreak,
            "ParagraphBreak" => TextPartType.ParagraphBreak,
            "SectionBreak" => TextPartType.SectionBreak,
            "Text" => TextPartType.Text,
            _ => TextPartType.Text,
        };
    }

    /// <summary>
    /// The inline object instance is shared, and its Container is moved to the copy, so it no
    /// longer points back to this part. Paragraph, break flag and version counters are not copied.
    /// </summary>
    public TextPart ShallowCopy() {
        TextPart copy = new TextPart() { relativeBoundsInMM = relativeBoundsInMM, fromIndex = fromIndex, style = style, text = text, inlineObject = inlineObject, type = type };
        if (copy.inlineObject != null) {
            copy.inlineObject.Container = copy;
        }
        return copy;
    }

    /// <summary>
    /// Moves the relative start without touching the version counters, unlike UpdateIndex.
    /// </summary>
    public void Offset(int offset) {
        fromIndex += offset;
    }

    public void Dispose() {
        sizeVersion = -1;
    }

    /// <summary>
    /// Returns a copy of part1 in part1's paragraph with part2's text appended. Neither input is
    /// changed, and the direction flag stays part1's.
    /// </summary>
    public static TextPart MergeSentence(TextPart part1, TextPart part2) {
        TextPart newPart = new TextPart(part1, part1.paragraph);
        newPart.text += part2.text;
        return newPart;
    }

    public override string ToString() {
        return "{" + type.ToString() + ", " + FromIndex.ToString() + "-" + ToIndex.ToString() + "} " + text + (inlineObject == null ? "" : " [" + inlineObject.ToString() + "]");
    }

    /// <summary>
    /// Also raises the paragraph's counter, so paragraph must be set.
    /// </summary>
    public int IncreaseSizeVersion() {
        paragraph.IncreaseSizeVersion();
        return ++sizeVersion;
    }

    public int IncreasePositionVersion() {
        paragraph.IncreasePositionVersion();
        return ++positionVersion;
    }

    internal void UpdateIndex(int i) {
        fromIndex = i;
        this.IncreasePositionVersion();
    }

    /// <summary>
    /// Locates this part by position in paragraph.Parts. At the last part, unless insideParagraph
    /// is set, it continues with the first part of the next paragraph. Returns null at the end of
    /// the last paragraph.
    /// </summary>
    public TextPart? GetNextPart(bool insideParagraph) {
        int myIndex = paragraph.Parts.IndexOf(this);
        if (myIndex + 1 < paragraph.Parts.Count) {
            return paragraph.Parts[myIndex + 1];
        }
        if (insideParagraph) {
            return null;
        }

        FormattedParagraph? nextParagraph = paragraph.GetNextParagraph();
        if (nextParagraph == null) {
            return null;
        }
        return nextParagraph.Parts.First();
    }

    /// <summary>
    /// Mirror of GetNextPart that moves to the last part of the previous paragraph.
    /// </summary>
    public TextPart? GetPreviousPart(bool insideParagraph) {
        int myIndex = paragraph.Parts.IndexOf(this);
        if (myIndex - 1 >= 0) {
            return paragraph.Parts[myIndex - 1];
        }
        if (insideParagraph) {
            return null;
        }

        FormattedParagraph? nextParagraph = paragraph.GetPreviousParagraph();
        if (nextParagraph == null) {
            return null;
        }
        return nextParagraph.Parts.Last();
    }

    public TextStyle? GetStyleCopy() {
        return TextStyle.Copy(style);
    }

    public bool IsFirstPartInParagraph() {
        if (paragraph == null) {
            return false;
        }
        if (paragraph.Parts.Count == 0) { 
            return false;
        }
        return ReferenceEquals(paragraph.Parts[0], this);
    }

    /// <summary>
    /// Compares text, absolute FromIndex, break flag and type, and requires the same style instance
    /// rather than the value comparison in AreEquals.
    /// </summary>
    public override bool Equals(object? obj) {
        if ((obj == null) || !this.GetType().Equals(obj.GetType())) { 
            return false;
        }
        TextPart obj1 = (TextPart)obj; 
        if (obj1.text != this.text) {
            return false;
        }
        if (obj1.FromIndex != this.FromIndex) {
            return false;
        }
        if (!ReferenceEquals(obj1.style, this.style)) {
            return false;
        }
        if (obj1.canBreakAfter != this.canBreakAfter) {
            return false;
        }
        if (obj1.type != this.type) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Adds the text hash and the relative start as longs and reduces the sum modulo int.MaxValue.
    /// </summary>
    public override int GetHashCode() {
        return (int)((text.GetHashCode() + (long)fromIndex.GetHashCode()) % int.MaxValue);
    }

    /// <summary>
    /// Converts the millimetre width and height to whole pixels at dpi.
    /// </summary>
    public Size GetSizeInPx(int dpi) {
        return new Size(LengthUnit.Milimeter.GetPixels(SizeInMM.Width, dpi), LengthUnit.Milimeter.GetPixels(SizeInMM.Height, dpi));
    }
}
