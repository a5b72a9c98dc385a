/*
 * Keeps a rich-text document as an ordered list of paragraphs, each holding styled text parts, and
 * tracks absolute character positions across all of them. IsConsistent expects the parts to run on
 * without gaps, with one extra position after every paragraph, so a paragraph break counts as one
 * character. Insert, delete, split and style operations first split parts at the range edges
 * (SplitAt, SplitAtStartAndEnd), then pick the affected parts by index (GetParts, GetParagraphs),
 * and then either replace part styles or move paragraphs, shifting the base index of every later
 * paragraph. Most editing methods end by raising TextChanged, which also notifies the owner, and
 * setting wasChangedRendering. Version counters invalidate the cached native text, and SaveToXml
 * and LoadFromXml write and read the document, with styles pooled under short generated names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Common.Utils;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.Documentation.TemplateElements;
using ElleRen.Synchro.Serialization;

namespace GarreTix.Common.TextRendering
{
  /// <summary>
  /// Marked serializable, but the event, the rendering caches and the lock-free fields it marks as
  /// non-serialized are not stored; the paragraph list and styles are.
  /// </summary>
  [Serializable]
  public class FormattedText
  {
    /// <summary>
    /// The delegate field is not serialized, so subscribers are not carried along with a serialized
    /// copy.
    /// </summary>
    [field: NonSerialized]
    [field: NonSynchronized]
    public event TextChangedEventHandler TextChanged;
    /// <summary>
    /// Notifies the owner before the event subscribers, so the owner has already reacted when
    /// handlers run.
    /// </summary>
    protected virtual void OnTextChanged(TextChangeEventArgs e)
    {
      if (owner != null) owner.NotifyTextChanged();
      if (TextChanged != null)
        TextChanged(this, e);
    }
    public delegate void TextChangedEventHandler(object sender, TextChangeEventArgs e);

    /// <summary>
    /// Guards Normalize only; the other editing methods do not take this lock.
    /// </summary>
    private object normalizationLock = new object();

    /// <summary>
    /// These static defaults are mutable and shared by every instance; a change affects later
    /// default styles only, because defaultStyle copies them when it is initialised.
    /// </summary>
    public static string DefaultDocumentFontName = System.Drawing.SystemFonts.DefaultFont.Name;

    public static float DefaultDocumentFontSize = 12f;
    public static Font DefaultDocumentFont = System.Drawing.SystemFonts.DefaultFont;
    
    public static readonly string NewLine = "\n";
    public static readonly string NewPage = "\f";
    public static readonly string Tab = "\t";
    /// <summary>
    /// Rendered layouts of this text; InvalidateCache and ClearFormatting discard them, and they
    /// are left out of serialization.
    /// </summary>
    [NonSerialized]
    private List<RenderedTextCache> renderings = new List<RenderedTextCache>();
    /// <summary>
    /// Default page size in millimetres, 210 wide by 297 high; ReplaceWith copies it from the
    /// source text.
    /// </summary>
    private SizeF defaultSizeInMM = new SizeF(210, 297);
    /// <summary>
    /// Fallback style for parts whose Style is null; the Set* methods clone it before changing one
    /// attribute, so the shared default itself is never modified there.
    /// </summary>
    private TextStyle defaultStyle = new TextStyle()
    {
      FontName = DefaultDocumentFontName,
      FontSize = DefaultDocumentFontSize,
      TextBrush = new SolidTextBrush(Color.Black)
    };
    private List<FormattedParagraph> paragraphs = new List<FormattedParagraph>();
    /// <summary>
    /// Filled by CompressTextStyles before saving and by LoadFromXml, keyed by generated names such
    /// as "S1".
    /// </summary>
    private Dictionary<string, TextStyle> usedStyles = new Dictionary<string, TextStyle>();
    private IFormattedTextOwner owner;
    private TextStyleSet styleSet;
    /// <summary>
    /// Bumped by IncreasePositionVersion and IncreaseSizeVersion; NativeText compares them with the
    /// two snapshot fields below to decide whether its cache is stale.
    /// </summary>
    private int positionVersion = 0;
    private int sizeVersion = 0;
    private int nativeTextPositionVersion = 0;
    private int nativeTextSizeVersion = 0;
    private string nativeText;
    /// <summary>
    /// Set by formatting and insertion changes so a consumer can tell a re-render is needed;
    /// nothing here clears it again.
    /// </summary>
    private bool wasChangedRendering;
    private DocumentDefinition definition;

    public List<RenderedTextCache> Renderings
    {
      get { return renderings; }
      set { renderings = value; }
    }
    public IFormattedTextOwner Owner
    {
      get { return owner; }
      set { owner = value; }
    }

    /// <summary>
    /// Falls back to the shared default set when none was assigned, so callers never receive null;
    /// SaveToXml writes a style-set reference only for an explicitly assigned set.
    /// </summary>
    public TextStyleSet StyleSet
    {
      get
      {
        if (styleSet == null) return TextStyleSet.Default;
        return styleSet;
      }
      set
      {
        styleSet = value;
      }
    }
    public int PositionVersion
    {
      get { return positionVersion; }
    }
    public int SizeVersion
    {
      get { return sizeVersion; }
    }

    public SizeF DefaultSizeInMM
    {
      get
      {
        return defaultSizeInMM;
      }
      set
      {
        defaultSizeInMM = value;
      }
    }

    public TextStyle DefaultStyle
    {
      get { return defaultStyle; }
      set { defaultStyle = value; }
    }

    /// <summary>
    /// Rebuilt on each read, with paragraphs joined by Environment.NewLine, unlike NativeText,
    /// which always uses "\n" and is cached.
    /// </summary>
    public string Text
    {
      get
      {
        return GetPlainText();
      }
    }

    public string NativeText
    {
      get
      {
        // The cache is refreshed only when a version counter has moved since the last read; an
        // edit that bumps no counter leaves the old string in place.
        if (positionVersion != nativeTextPositionVersion || sizeVersion != nativeTextSizeVersion)
        {
          nativeText = GetNativePlainText();
          nativeTextPositionVersion = positionVersion;
          nativeTextSizeVersion = sizeVersion;
        }
        return nativeText;
      }
    }

    public int Length
    {
      get
      {
        if (paragraphs.Count == 0) return 0;
        // Subtracts one so that the position reserved after the final paragraph is not counted.
        // With a single paragraph "abc" that starts at 0 and ends at 4, the length is 4 - 0 - 1 =
        // 3.
        return paragraphs.Last().ToIndex - paragraphs.First().FromIndex - 1;
      }
    }

    public bool WasChangedRendering
    {
      get { return wasChangedRendering; }
      set { wasChangedRendering = value; }
    }

    /// <summary>
    /// Exposes the live list; a caller that adds to or removes from it directly bypasses the
    /// base-index shifting that AddParagraph, InsertParagraph and RemoveParagraph perform.
    /// </summary>
    public List<FormattedParagraph> Paragraphs { get { return paragraphs; } }
    public DocumentDefinition Definition 
    {
      get { return definition; }
      set { definition = value; }
    }

    public Dictionary<string, TextStyle> UsedStyles
    {
      get { return usedStyles; }
    }

    /// <summary>
    /// Every instance starts with one paragraph holding one empty, unstyled part, so the lookups
    /// that assume a last part (GetLastTextPart, AppendText) have something to work on.
    /// </summary>
    public FormattedText()
    {
      renderings = new List<RenderedTextCache>();
      // Creates that initial paragraph.
      SetTextWithDefaultFormatting("");
    }

    /// <summary>
    /// The base constructor has already built an empty paragraph; this call clears it and puts the
    /// whole string into a single part of a single paragraph, even if the string contains line
    /// breaks.
    /// </summary>
    public FormattedText(string text)
      : this()
    {
      SetTextWithDefaultFormatting(text);
    }

    /// <summary>
    /// Deep-copies the source's paragraphs, default style and page size; a null source leaves the
    /// empty default document.
    /// </summary>
    public FormattedText(FormattedText text)
      : this()
    {
      if (text != null)
        ReplaceWith(text);
    }

    /// <summary>
    /// The part is appended after the empty initial part, so a line-break part starts a second
    /// paragraph instead.
    /// </summary>
    public FormattedText(TextPart part)
      : this()
    {
      AppendTextPart(part);
    }

    public FormattedText(List<TextPart> paragraphParts)
      : this()
    {
      foreach (TextPart part in paragraphParts)
        AppendTextPart(part);
    }

    /// <summary>
    /// Discards the initial paragraph and rebuilds the list from copies, placing each copy directly
    /// after the previous one.
    /// </summary>
    public FormattedText(List<FormattedParagraph> paragraphs)
      : this()
    {
      this.paragraphs = new List<FormattedParagraph>(paragraphs.Count);
      foreach (FormattedParagraph paragraph in paragraphs)
        AppendCopiedParagraph(paragraph);
    }

    /// <summary>
    /// Every part in the range receives the same style instance, so later edits must clone it
    /// rather than mutate it, which is what the Set* helpers do.
    /// </summary>
    public void SetTextStyle(int start, int length, TextStyle style)
    {
      if (start < 0 || length < 0)
        throw new ArgumentException("Start and length cannot be negative numbers.");
      // The split must come first so that GetParts returns whole parts lying exactly inside the
      // range.
      SplitAtStartAndEnd(start, length);
      List<TextPart> parts = GetParts(start, length);
      foreach (TextPart part in parts)
        part.Style = style;
    }
    
    /// <summary>
    /// Returns parts that overlap the half-open range [start, start + length). For parts [0,5) and
    /// [5,9), GetParts(3, 4) covers 3 to 7 and returns both.
    /// </summary>
    public List<TextPart> GetParts(int start, int length)
    {
      return paragraphs.SelectMany(paragraph => paragraph.Parts.Where(part => part.FromIndex + part.Length > start && part.FromIndex < (start + length))).ToList();
    }

    /// <summary>
    /// The end test uses &lt;=, so a paragraph that starts exactly at start + length is included as
    /// well.
    /// </summary>
    public List<FormattedParagraph> GetParagraphs(int start, int length)
    {
      return paragraphs.Where(y => y.ToIndex > start && y.FromIndex <= (start + length)).ToList();
    }

    public void SetColor(int start, int length, Color color)
    {
      if (start < 0 || length < 0)
        throw new ArgumentException("Start and length cannot be negative numbers.");
      SplitAtStartAndEnd(start, length);
      List<TextPart> parts = GetParts(start, length);
      SolidTextBrush newBrush = new SolidTextBrush(color);
      foreach (TextPart part in parts)
      {
        // Each part gets its own clone, so other parts that share the old style instance keep
        // their colour.
        if (part.Style == null)
          part.Style = new TextStyle(defaultStyle)
          {
            TextBrush = newBrush
          };
        else
          part.Style = new TextStyle(part.Style)
          {
            TextBrush = newBrush
          };
      }
    }

    /// <summary>
    /// Only the first paragraph whose inclusive range covers the index is asked, which at a
    /// paragraph boundary is the earlier one.
    /// </summary>
    private bool ContainsPartWithStartIndex(int index)
    {
      foreach (FormattedParagraph paragraph in paragraphs)
        if (index >= paragraph.FromIndex && index <= paragraph.ToIndex)
          return paragraph.ContainsPartWithStartIndex(index);
      return false;
    }

    /// <summary>
    /// Inserts newPart into the paragraph covering the index, or into the first paragraph if none
    /// covers it, directly after the last part that starts before the index, and bumps the size
    /// version of the neighbours so their layout is measured again.
    /// </summary>
    private void AddPart(int index, TextPart newPart)
    {
      FormattedParagraph paragraph = GetParagraph(index);
      if (paragraph == null)
        paragraph = paragraphs.First();
      // Scanning from the end finds the insertion slot quickly for appends. With parts starting at
      // 0, 4 and 9, index 9 skips the part at 9 and inserts directly after the part at 4.
      for (int i = paragraph.Parts.Count - 1; i >= 0; i--)
      {
        if (paragraph.Parts[i].FromIndex < index)
        {
          if (i > 0)
            paragraph.Parts[i - 1].IncreaseSizeVersion();
          if (i < paragraph.Parts.Count)
            paragraph.Parts[i].IncreaseSizeVersion();

          paragraph.Insert(i + 1, newPart);
          newPart.IncreaseSizeVersion();
          return;
        }
      }
      // No part starts before the index, so the new part becomes the first one and the old first
      // part is marked for re-measuring.
      if (paragraph.Parts.Count > 0) paragraph.Parts[0].IncreaseSizeVersion();
      paragraph.Insert(0, newPart);
      newPart.IncreaseSizeVersion();
      wasChangedRendering = true;
    }

    /// <summary>
    /// Uses a half-open test, so an index equal to ToIndex belongs to the next paragraph, if any.
    /// </summary>
    private FormattedParagraph GetParagraph(int index)
    {
      foreach (FormattedParagraph paragraph in paragraphs)
        if (paragraph.FromIndex <= index && paragraph.ToIndex > index)
          return paragraph;
      return null;
    }

    /// <summary>
    /// An index outside every paragraph leaves the parts unchanged.
    /// </summary>
    private void SplitAt(int position)
    {
      FormattedParagraph paragraph = GetParagraph(position);
      if (paragraph == null)
        return;

      paragraph.SplitAt(position);
    }

    /// <summary>
    /// Inserts copies of another formatted text's parts and paragraphs at a position, keeping their
    /// styles.
    /// </summary>
    public void InsertText(FormattedText formattedText, int index)
    {
      if (formattedText.Length == 0) return;
      if (formattedText == this) return; //Vytvari nekonecnou smycku
      if (index < 0)
        index = 0;
      if (paragraphs.Count == 0)
        SetTextWithDefaultFormatting("");

      // Splitting first lets the copied parts be placed at a part boundary instead of inside an
      // existing part.
      SplitAt(index);

      // A one-paragraph source is inserted part by part at consecutive positions inside the
      // current paragraph, so no paragraph break is created.
      if (formattedText.paragraphs.Count == 1)
      {
        int currentIndex = index;
        foreach (TextPart part in formattedText.paragraphs.First().Parts)
        {
          AddPart(currentIndex, new TextPart(part, null));
          currentIndex += part.Length;
        }
      }
      else
      {
        // For several paragraphs, the current paragraph is cut at the index, the source's first
        // paragraph is merged onto the head, and the rest are inserted as new paragraphs after it.
        int paragraphIndex = CreateNewParagraphFrom(index);
        FormattedParagraph firstParagraph = new FormattedParagraph(this, formattedText.paragraphs.First());
        paragraphs[paragraphIndex].MergeWith(firstParagraph);
        paragraphIndex++;
        foreach (FormattedParagraph paragraph in formattedText.paragraphs.Skip(1))
        {
          InsertParagraph(paragraphIndex, new FormattedParagraph(this, paragraph));
          paragraphIndex++;
        }
        // The last inserted paragraph is joined with the tail that the cut split off; the offset
        // of -1 gives back the break position that the tail's separate paragraph used.
        if (paragraphIndex < paragraphs.Count)
        {
          paragraphs[paragraphIndex - 1].MergeWith(paragraphs[paragraphIndex]);
          paragraphs[paragraphIndex - 1].OffsetNextParagraphs(-1);
          paragraphs.RemoveAt(paragraphIndex);
        }
      }
    }

    /// <summary>
    /// Removes the first part found that starts at the key and disposes it; if parts of several
    /// paragraphs start at the same position, only the first one is removed.
    /// </summary>
    private void RemovePart(int key)
    {
      foreach (FormattedParagraph paragraph in paragraphs)
      {
        TextPart part = paragraph.TryGetPartWithStartIndex(key);
        if (part != null)
        {
          part.Dispose();
          paragraph.Remove(part);
          return;
        }
      }
    }

    /// <summary>
    /// Inserts plain text at a position; embedded line breaks become paragraph breaks.
    /// </summary>
    public void InsertText(String text, int index)
    {
      // Converts platform line endings to "\n" first, so "\r\n" input does not leave stray "\r"
      // characters in parts.
      text = text.Replace(Environment.NewLine, NewLine);
      // A lone "\n" or "\n\f" goes straight to InsertSingleParagraphText, which turns it into a
      // paragraph or page break; any other text containing "\n" is split here.
      if (text != NewLine && text != NewLine + NewPage && text.Contains(NewLine)) //Text s odstavcema
      {
        // For "ab\ncd" inserted at 5: "ab" goes in at 5, the break at 7 and "cd" at 8. A break is
        // added between pieces but not after the last one.
        var paragraps = text.Split(new string[] { NewLine }, StringSplitOptions.None);
        int currentIndex = index;
        var lastParagraph = paragraps.Last();
        foreach (var paragraph in paragraps)
        {
          InsertSingleParagraphText(paragraph, currentIndex);
          currentIndex += paragraph.Length;
          if (lastParagraph != paragraph) //Nepridavat na konci newLine
          {
            InsertSingleParagraphText(NewLine, currentIndex);
            currentIndex += 1;
          }
        }
        return;
      }
      InsertSingleParagraphText(text, index);
    }

    /// <summary>
    /// Inserts text with no line breaks, or exactly one break token, at a position clamped to
    /// 0..Length.
    /// </summary>
    private void InsertSingleParagraphText(String text, int index)
    {
      if (text == null || text.Length == 0) return;
      if (index <= 0)
        index = 0;
      if (index > Length)
        index = Length; //Muzeme insertnout behem karet
      // Ordinary text is merged into an existing text part where possible; the two break tokens
      // are handled by the blocks at the end.
      if (text != NewLine && text != NewLine + NewPage)
      {
        // At a paragraph boundary this prefers the later paragraph, so text typed at a break
        // position lands at the start of the next line.
        TextPart part = GetPartAtIndexForTextAppend(index);
        bool addIt = false;
        if (part != null && part.Type != TextPartType.LineBreak && part.Type != TextPartType.PageBreak)
        {
          // Text is never merged into an inline object or a non-text part. A fresh empty part is
          // placed right after the object if the index falls inside or past it, otherwise right
          // before it.
          if (part.Type != TextPartType.Text || part.InlineObject != null)
          {
            var paragraph = part.Paragraph;
            if (index > part.FromIndex)
              index = part.FromIndex + part.Length;
            else
              index = part.FromIndex;
            part = new TextPart("", index - part.Paragraph.BaseIndex, part.Style) { Paragraph = paragraph };
            addIt = true;
          }
        }

        // Nothing was found to extend. At position 0 a new part copies the first part's style;
        // elsewhere the text is appended with the last part's style, or with the default when
        // there are no parts.
        if (part == null)
        {
          if (index == 0 && paragraphs.Count > 0)
          {
            part = new TextPart(text, index, GetPartByStartIndex(0).Style);
            part.Paragraph = GetPartByStartIndex(0).Paragraph;
            AddPart(index, part);
          }
          else
          {
            var lastPart = GetLastTextPart();
            if (lastPart != null)
              AppendText(text, lastPart.Style);
            else
              AppendText(text, defaultStyle);
          }
        }
        else
        {
          if (part.Type == TextPartType.Text)
          {
            // Builds a replacement part whose text has the new characters spliced in at the offset
            // within the part. For a part "hello" starting at 10 and an insert of "X" at 12, the
            // result is "heXllo".
            part = new TextPart(part, part.Paragraph, part.Text.Insert(index - part.FromIndex, text));
            if (addIt)
              AddPart(index, part);
          }
          else
          {
            // Break parts, which skip the substitution above, get a separate new part styled like
            // the following part where one exists, placed after the break if the index is past its
            // start.
            TextStyle style = defaultStyle;
            var partAfter = GetPartAt(index + 1);
            if (partAfter == null) partAfter = GetPartAt(index);

            if (partAfter != null)
              style = partAfter.Style;

            if (part.FromIndex < index)
              index = part.FromIndex + part.Length;

            part = new TextPart(text, index, style);
            AddPart(index, part);
          }
          // Swaps the part now registered at that start position for the new object and disposes
          // the old one, so the paragraph keeps a single part there.
          var tempPart = GetPartByStartIndex(part.FromIndex);
          tempPart.Paragraph.Replace(tempPart, part);
          tempPart.Dispose();
          OnTextChanged(new TextChangeEventArgs(index, text.Length));
        }
      }
      // A newline token splits the paragraph at the index.
      if (text == NewLine)
      {
        CreateNewParagraphFrom(index);
      }
      // A page break also splits the paragraph, then appends a page-break part "\f" at the end of
      // the paragraph that now covers the index.
      if (text == NewLine + NewPage)
      {
        CreateNewParagraphFrom(index);
        TextPart p = GetPartAt(index);
        p.Paragraph.Add(new TextPart("\f", p.Paragraph.Length - 1, TextPartType.PageBreak, null, p.Style));
      }
    }

    /// <summary>
    /// Appends a paragraph with a copied definition and one empty part, whose style is copied from
    /// the last part or from the default style.
    /// </summary>
    public FormattedParagraph AppendEmptyParagraph(ParagraphDefinition definition)
    {
      FormattedParagraph paragraph = new FormattedParagraph(this);
      paragraph.Definition = new ParagraphDefinition(definition);
      TextPart part = new TextPart("", 0, GetLastTextPart()?.GetStyleCopy() ?? new TextStyle(this.defaultStyle));
      paragraph.Add(part);
      AddParagraph(paragraph);
      return paragraph;
    }

    /// <summary>
    /// Splits the paragraph at the index into two and returns the list index of the paragraph that
    /// holds the text before the split; without a covering paragraph it returns the index of the
    /// last paragraph.
    /// </summary>
    private int CreateNewParagraphFrom(int index)
    {
      FormattedParagraph paragraph = GetParagraph(index);
      int newParagraphIndex = paragraphs.Count - 1;
      if (paragraph != null)
        newParagraphIndex = paragraphs.IndexOf(paragraph);
      // Splitting here means GetParts below returns exactly the parts from the index to the
      // paragraph's end.
      SplitAt(index);
      List<TextPart> parts = new List<TextPart>();
      if (paragraph != null)
        parts = paragraph.GetParts(index, paragraph.ToIndex - index);

      // Nothing follows the index, or there is no paragraph: a new empty paragraph is created,
      // modelled on this paragraph or on the paragraph of the last part.
      if ((paragraph == null) || (parts.Count == 0))
      {
        FormattedParagraph paragraphToCopyFrom = paragraph ?? GetLastTextPart().Paragraph;
        FormattedParagraph newParagraph = new FormattedParagraph(this);
        newParagraph.Definition = new ParagraphDefinition(paragraphToCopyFrom.Definition);
        // A copied NewNumberedList definition becomes NumberedList, so only the first paragraph
        // keeps that type.
        if (newParagraph.Definition.ParagraphType == ParagraphType.NewNumberedList)
          newParagraph.Definition.ParagraphType = ParagraphType.NumberedList;

        // If the paragraph style names a following style that the style set can resolve, the new
        // paragraph uses it.
        ParagraphStyle nextParagraphStyle = this.StyleSet.GetStyle(newParagraph.Definition.Style.NextStyle) as ParagraphStyle;
        if (nextParagraphStyle != null)
          newParagraph.Definition.Style = nextParagraphStyle;

        TextStyle textPartStyle = null;
        // The style comes from the last non-empty part, so an empty placeholder part does not
        // decide the formatting of the new line.
        var notEmptyPart = paragraphToCopyFrom.Parts.Where(x => x.Length != 0).LastOrDefault();
        if (notEmptyPart != null)
          textPartStyle = notEmptyPart.Style;
        TextPart newPart = new TextPart("", 0, textPartStyle);
        newParagraph.Add(newPart);
        if (notEmptyPart != null)
          newPart.Style = notEmptyPart.GetStyleCopy();
        // At the paragraph's end the new paragraph goes after it; otherwise it goes before it,
        // which leaves the original paragraph as the lower one.
        if (paragraph == null || paragraph.ToIndex == index + 1)
          InsertParagraph(newParagraphIndex + 1, newParagraph);
        else //pokud v prostrednim paragrafu, puvodni se rozdeli a oddeli zacatek
          InsertParagraph(newParagraphIndex, newParagraph);
      }
      else
      {
        // There is text after the index: those parts move into a new paragraph with the same
        // definition, which is inserted right after the original.
        FormattedParagraph newParagraph = FormattedParagraph.MovePartsToNewParagraph(this, parts, paragraph.Definition);
        // Splitting at position 0 also inserts an empty paragraph at the top, and removes the
        // original if it is left with nothing or with one empty part.
        if (index == 0)
        {
          FormattedParagraph emptyParagraph;
          emptyParagraph = new FormattedParagraph(this);
          emptyParagraph.Definition = new ParagraphDefinition(newParagraph.Definition);
          if (emptyParagraph.Definition.ParagraphType == ParagraphType.NewNumberedList)
            emptyParagraph.Definition.ParagraphType = ParagraphType.NumberedList;
          TextPart emptyPart = new TextPart("", 0, parts.First().Style);
          emptyParagraph.Add(emptyPart);
          InsertParagraph(0, emptyParagraph);
          if (paragraph.IsEmpty() || (paragraph.Parts.Count == 1 && paragraph.Parts[0].Length == 0))
            RemoveParagraph(paragraph);
        }
        else
        {
          // A continuation paragraph never keeps the NewNumberedList type.
          if (newParagraph.Definition.ParagraphType == ParagraphType.NewNumberedList)
            newParagraph.Definition.ParagraphType = ParagraphType.NumberedList;
        }
        InsertParagraph(newParagraphIndex + 1, newParagraph);
      }
      return newParagraphIndex;
    }

    /// <summary>
    /// Appends at the end, starting the paragraph at the previous paragraph's ToIndex, so the one
    /// break position sits between them.
    /// </summary>
    public void AddParagraph(FormattedParagraph paragraph)
    {
      int baseIndex = 0;
      if (paragraphs.Count > 0)
        baseIndex = paragraphs[paragraphs.Count - 1].ToIndex;
      paragraph.Owner = this;
      paragraph.BaseIndex = baseIndex;
      paragraphs.Add(paragraph);
    }

    /// <summary>
    /// Inserts at a list position and shifts every later paragraph by the difference between the
    /// new paragraph's ToIndex and the old start at that slot. If the displaced paragraph started
    /// at 10 and the new one ends at 14, each later paragraph moves by 4.
    /// </summary>
    public void InsertParagraph(int index, FormattedParagraph paragraph)
    {
      int current = -1;
      if (index < paragraphs.Count)
        current = paragraphs[index].FromIndex;
      int baseIndex = 0;
      if (index > 0)
        baseIndex = paragraphs[index - 1].ToIndex;
      paragraph.Owner = this;
      paragraph.BaseIndex = baseIndex;
      paragraphs.Insert(index, paragraph);
      if (current != -1)
      {
        var offset = paragraph.ToIndex - current;
        if (offset != 0)
          for (int i = index + 1; i < paragraphs.Count; i++)
            paragraphs[i].Offset(offset);
      }
    }

    /// <summary>
    /// Removes the paragraph and moves every later paragraph back by its Length.
    /// </summary>
    public void RemoveParagraph(int index)
    {
      int current = paragraphs[index].BaseIndex;
      int length = paragraphs[index].Length;
      paragraphs.RemoveAt(index);
      int offset = -length;
      for (int i = index; i < paragraphs.Count; i++)
        paragraphs[i].Offset(offset);
    }

    public void RemoveParagraph(FormattedParagraph paragraph)
    {
      int index = paragraphs.IndexOf(paragraph);
      RemoveParagraph(index);
    }

    /// <summary>
    /// The amount shifted is the span from the first removed paragraph's start to the last one's
    /// end; a count of 0 removes nothing and shifts nothing.
    /// </summary>
    public void RemoveParagraphRange(int index, int count)
    {
      int current = paragraphs[index].BaseIndex;
      int length = count > 0 ? paragraphs[index + count - 1].ToIndex - paragraphs[index].FromIndex : 0;
      paragraphs.RemoveRange(index, count);
      int offset = -length;
      for (int i = index; i < paragraphs.Count; i++)
        paragraphs[i].Offset(offset);
    }

    /// <summary>
    /// Collects the part at the index and every later part of the same paragraph, or an empty list
    /// if no part is found there.
    /// </summary>
    private List<TextPart> GetParagraphFrom(int index)
    {
      TextPart part = GetPartAt(index);
      if (part == null) return new List<TextPart>();
      FormattedParagraph paragraph = part.Paragraph;
      int j = paragraph.Parts.IndexOf(part);
      List<TextPart> parts = new List<TextPart>();
      for (int i = j; i < part.Paragraph.Parts.Count; i++)
      {
        if (paragraph.Parts[i].Paragraph != paragraph)
          break;
        parts.Add(paragraph.Parts[i]);
      }
      return parts;
    }

    /// <summary>
    /// A linear scan over all parts that returns the first exact start match; zero-length parts can
    /// share a start with their neighbour, and whichever comes first wins.
    /// </summary>
    public TextPart GetPartByStartIndex(int charIndex)
    {
      foreach (FormattedParagraph paragraph in paragraphs)
        foreach (TextPart part in paragraph.Parts)
          if (part.FromIndex == charIndex)
            return part;
      return null;
    }

    /// <summary>
    /// Returns the first part in document order that starts at or after the index.
    /// </summary>
    public TextPart GetNextPartFrom(int charIndex)
    {
      foreach (FormattedParagraph paragraph in paragraphs)
        foreach (TextPart part in paragraph.Parts)
          if (part.FromIndex >= charIndex)
            return part;
      return null;
    }

    /// <summary>
    /// Paragraph bounds are tested inclusively here, so at a break position the earlier paragraph
    /// is asked first.
    /// </summary>
    public TextPart GetPartAt(int charIndex)
    {
      foreach (FormattedParagraph paragraph in paragraphs)
        if (charIndex >= paragraph.FromIndex && charIndex <= paragraph.ToIndex)
          return paragraph.GetPartAt(charIndex);
      return null;
    }

    /// <summary>
    /// Builds a copy of the text in which each part is of the Marked type and linked to obj, then
    /// inserts that copy like ordinary formatted text.
    /// </summary>
    public void InsertMarkedText(FormattedText text, InlineObject obj, int index)
    {
      FormattedText newFormattedText = new FormattedText();
      if (text.definition != null)
        newFormattedText.definition = new DocumentDefinition(text.definition);
      List<FormattedParagraph> para = new List<FormattedParagraph>();
      newFormattedText.paragraphs.Clear();
      foreach (FormattedParagraph paragraph in text.paragraphs)
      {
        FormattedParagraph newParagraph = new FormattedParagraph(newFormattedText);
        newParagraph.Definition = new ParagraphDefinition(paragraph.Definition);
        foreach (TextPart part in paragraph.Parts)
        {
          TextPart newPart = new TextPart(part, newParagraph, obj, TextPartType.Marked);
          newParagraph.Add(newPart);
        }
        newFormattedText.AddParagraph(newParagraph);
      }
      // The copy is a separate object, so the guard in InsertText against inserting a text into
      // itself does not trigger here.
      this.InsertText(newFormattedText, index);
    }

    /// <summary>
    /// Adds one marked part that carries obj at a position clamped to 0..Length; the type parameter
    /// chooses between a body, start or end part.
    /// </summary>
    public TextPart InsertMarkedText(String text, InlineObject obj, int index, MarkedType type)
    {
      if (text == null) text = "";
      if (index <= 0)
        index = 0;
      if (index > Length)
        index = Length;
      if (paragraphs.Count == 0)
        SetTextWithDefaultFormatting("");

      SplitAt(index);
      TextPart part = GetPartAt(index);
      if (part == null) part = GetNearestPartAt(index);
      // The start offset is converted to one relative to the paragraph, and the style is copied
      // from the neighbouring part so later style edits do not spread to it.
      TextPart textPart = new TextPart(text, index - part.Paragraph.BaseIndex, GetPartTypeFromMarkedType(type), obj, part.GetStyleCopy());
      textPart.Paragraph = part.Paragraph;
      AddPart(textPart.FromIndex, textPart);
      OnTextChanged(new TextChangeEventArgs(index, text.Length));
      return textPart;
    }

    /// <summary>
    /// Any unlisted value falls back to a plain marked body part.
    /// </summary>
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
        default:
          return TextPartType.Marked;
      }
    }

    /// <summary>
    /// Expects a part to exist at the index. If that part is not plain text, an empty part with the
    /// same style is added right after it and returned instead.
    /// </summary>
    private TextPart GetOrCreateTextPartAt(int index)
    {
      TextPart part = GetPartAt(index);
      if (part.Type != TextPartType.Text)
      {
        TextPart newPart = new TextPart("", part.FromIndex + part.Length, part.Style);
        AddPart(newPart.FromIndex, newPart);
        return newPart;
      }
      return part;
    }

    /// <summary>
    /// Embeds an inline object as a one-character part " " at the position, so the object takes up
    /// exactly one index.
    /// </summary>
    public TextPart InsertObject(InlineObject obj, int index)
    {
      if (index <= 0)
        index = 0;
      SplitAt(index);

      TextPart part = GetNearestPartAt(index);

      TextPart newPart = new TextPart(" ", index, TextPartType.Text, obj, part.GetStyleCopy());
      // The part's bounds take the object's millimetre size, so layout reserves that area.
      newPart.RelativeBoundsInMM = new RectangleF(0, 0, obj.SizeInMM.Width, obj.SizeInMM.Height);
      AddPart(index, newPart);
      // Back-link from the object to the part that holds it.
      obj.Container = newPart;
      OnTextChanged(new TextChangeEventArgs(index, 1));
      return newPart;
    }

    /// <summary>
    /// Like GetPartAt, but falls back to the paragraph's last part, and then to the document's last
    /// part, instead of returning null.
    /// </summary>
    private TextPart GetNearestPartAt(int charIndex)
    {
      foreach (FormattedParagraph paragraph in paragraphs)
        if (charIndex >= paragraph.FromIndex && charIndex <= paragraph.ToIndex)
        {
          TextPart partAt = paragraph.GetPartAt(charIndex);
          if (partAt == null)
            partAt = paragraph.Parts.Last();
          return partAt;
        }
      return GetLastTextPart();
    }

    /// <summary>
    /// Chooses the part that new text should extend. Where two paragraphs share a boundary, the one
    /// with the larger ToIndex wins: with paragraphs spanning 0–4 and 4–8, index 4 selects the
    /// second.
    /// </summary>
    public TextPart GetPartAtIndexForTextAppend(int index)
    {
      if (paragraphs.Count == 0) return null;
      FormattedParagraph paragraph = paragraphs.Where(x => x.FromIndex <= index && x.ToIndex >= index).OrderByDescending(x => x.ToIndex).FirstOrDefault();
      if (paragraph == null)
        paragraph = paragraphs.Last();
      TextPart part = paragraph.GetPartAt(index);
      if (part == null)
        part = paragraph.Parts.Last();
      return part;
    }

    /// <summary>
    /// Looks only at Text-type parts; a single such part is returned whatever the index, and an
    /// index at or past Length gets the last one.
    /// </summary>
    private TextPart GetTextPartAtIndex(int index)
    {
      var textParts = paragraphs.SelectMany(p => p.Parts.Where(x => x.Type == TextPartType.Text).OrderBy(x => x.FromIndex));
      var count = textParts.Count();
      if (count == 0)
        return null;
      else if (count == 1)
        return textParts.First();
      if (index >= Length)
        return textParts.Last();
      return textParts.FirstOrDefault(x => x.FromIndex <= index && x.FromIndex + x.Length > index);
    }

    /// <summary>
    /// Removes a range and returns it as DeletedText, together with any paragraph definition lost
    /// through a merge, so the deletion can be undone.
    /// </summary>
    public DeletedText DeleteText(int start, int length)
    {
      if (length == 0) return null;
      // The range is clamped to the document. With Length 10, (8, 5) becomes (8, 2), and (12, 3)
      // becomes an empty range at 10.
      if (start < 0)
      {
        start = 0;
      }
      if (start + length > Length)
      {
        length = Length - start;
        if (length < 0)
        {
          start = Length;
          length = 0;
        }
      }
      SplitAtStartAndEnd(start, length);
      // The paragraphs touched are recorded before any removal, while their indices are still
      // valid.
      List<FormattedParagraph> deletedParagraphs = GetParagraphs(start, length);
      FormattedText result = null;
      FormattedParagraph firstParagraph = GetParagraph(start);
      FormattedParagraph lastParagraph = GetParagraph(start + length);
      if (lastParagraph == null) lastParagraph = paragraphs.Last();
      List<TextPart> firstPartInParagraphWithLayout = firstParagraph.GetParts(start, length);
      List<TextPart> lastPartInParagraphWithLayout = lastParagraph.GetParts(start, length);
      // The deleted content is copied out before anything is removed; Substring itself only splits
      // parts.
      result = Substring(start, length);
      if ((firstPartInParagraphWithLayout.Count + lastPartInParagraphWithLayout.Count) > 0)
      {
        // Parts are removed from the highest start downward, so if a removal shifts later parts,
        // the start keys of the remaining ones still match.
        foreach (TextPart part in lastPartInParagraphWithLayout.OrderByDescending(x => x.FromIndex))
          RemovePart(part.FromIndex);
        if (firstParagraph != lastParagraph)
          foreach (TextPart part in firstPartInParagraphWithLayout.OrderByDescending(x => x.FromIndex))
            RemovePart(part.FromIndex);
      }
      // Paragraphs lying completely inside the range go whole; the first and last are kept for
      // merging.
      for (int i = deletedParagraphs.Count - 1; i >= 0; i--)
      {
        FormattedParagraph tempParagraph = deletedParagraphs[i];
        if (tempParagraph != firstParagraph && tempParagraph != lastParagraph)
          RemoveParagraph(tempParagraph);
      }
      FormattedParagraph deletedMergedParagraphDefinition = null;
      if (firstParagraph != lastParagraph)
      {
        // A deletion that spans a break joins the last paragraph onto the first and gives back its
        // break position; two empty paragraphs are not merged here.
        if (firstParagraph.Length != 0 || lastParagraph.Length != 0)
        {
          firstParagraph.MergeWith(lastParagraph);
          lastParagraph.OffsetNextParagraphs(-1);
          paragraphs.Remove(lastParagraph);
          // When only the break itself was deleted, the result records a newline, and the removed
          // paragraph's definition is kept so an undo can restore it.
          if (result.Length == 0)
          {
            deletedMergedParagraphDefinition = lastParagraph;
            result = new FormattedText(FormattedText.NewLine);
          }
        }
      }
      // If empty paragraphs were dropped, newline markers are added at the edges of the result for
      // surviving boundary paragraphs that lost no parts.
      if (DeleteEmptyParagraphs(deletedParagraphs) && result != null)
      {
        if (paragraphs.Contains(firstParagraph) && firstPartInParagraphWithLayout.Count == 0)
          result.InsertText(FormattedText.NewLine, 0);
        if (paragraphs.Contains(lastParagraph) && lastPartInParagraphWithLayout.Count == 0)
          result.InsertText(FormattedText.NewLine, result.Length);
      }
      // The negative length in the event tells listeners that text was removed.
      OnTextChanged(new TextChangeEventArgs(start, -length));
      return new DeletedText(result, start, length) { DeletedMergedParagraphDefinition = deletedMergedParagraphDefinition?.Definition };
    }

    /// <summary>
    /// Walks all paragraphs from last to first, removing empty ones, and stops as soon as only one
    /// paragraph is left, so the document always keeps one.
    /// </summary>
    private bool DeleteEmptyParagraphs(List<FormattedParagraph> paragraps)
    {
      bool deleted = false;
      for (int i = this.paragraphs.Count - 1; i >= 0; i--)
      {
        if (this.paragraphs[i].IsEmpty())
        {
          if (this.paragraphs.Count == 1)
            break;

          this.paragraphs.RemoveAt(i);
          deleted = true;
        }
      }

      return deleted;
    }

    /// <summary>
    /// Three passes run in order over every paragraph: runs with equal formatting are merged, empty
    /// parts are dropped, then parts are split at whitespace. Each pass sees the output of the one
    /// before.
    /// </summary>
    public void Normalize()
    {
      lock (normalizationLock)
      {
        if (paragraphs.Count == 0)
          return;
        foreach (FormattedParagraph paragraph in paragraphs)
          paragraph.MergePartsWithSameFormat();
        foreach (FormattedParagraph paragraph in paragraphs)
          paragraph.RemoveEmptyParts();
        foreach (FormattedParagraph paragraph in paragraphs)
          paragraph.SplitByWhitespaces();
      }
    }

    /// <summary>
    /// Unlike the other range setters, this one does not check the range for negative values.
    /// </summary>
    public void SetFont(int start, int length, Font font)
    {
      SplitAtStartAndEnd(start, length);
      List<TextPart> textParts = GetParts(start, length);

      foreach (TextPart textPart in textParts)
      {
        if (textPart.Style == null)
          textPart.Style = new TextStyle(defaultStyle) { Font = font };
        else
        {
          // The style is cloned before the font changes, so parts sharing the old instance keep
          // their font.
          textPart.Style = new TextStyle(textPart.Style);
          textPart.Style.Font = font;
        }
      }
      wasChangedRendering = true;
    }

    /// <summary>
    /// Alignment belongs to whole paragraphs, so every paragraph touching the range changes even if
    /// the range covers only part of it.
    /// </summary>
    public void SetAlignment(int start, int length, HorizontalAlignment alignment)
    {
      List<FormattedParagraph> paragraphs = this.GetParagraphs(start, length);
      foreach (FormattedParagraph paragraph in paragraphs)
        paragraph.IncreasePositionVersion();
      foreach (FormattedParagraph paragraph in paragraphs)
        paragraph.Definition.HorizontalAlignment = alignment;
      wasChangedRendering = true;
    }

    /// <summary>
    /// Dispatches on the runtime type; a style that is neither a paragraph nor a text style is
    /// ignored.
    /// </summary>
    public void SetStyle(int start, int length, IFormattedTextStyle style)
    {
      if (style is ParagraphStyle)
        SetParagraphStyle(start, length, (ParagraphStyle)style);
      else if (style is TextStyle)
        SetTextStyle(start, length, (TextStyle)style);
    }

    /// <summary>
    /// Each paragraph gets its own copy of the style, and every part's style is cleared so the part
    /// formatting stops overriding the paragraph style.
    /// </summary>
    private void SetParagraphStyle(int start, int length, ParagraphStyle style)
    {
      List<FormattedParagraph> paragraphs = this.GetParagraphs(start, length);
      foreach (FormattedParagraph paragraph in paragraphs)
        paragraph.IncreasePositionVersion();
      foreach (FormattedParagraph paragraph in paragraphs)
      {
        paragraph.Definition.Style = new ParagraphStyle(style);
        foreach (TextPart part in paragraph.Parts)
        {
          part.Style = null;
          part.IncreaseSizeVersion();
        }
      }
      wasChangedRendering = true;
    }

    /// <summary>
    /// Gives each part in the range a cloned style with a solid background colour; unstyled parts
    /// start from the default style.
    /// </summary>
    public void SetBackground(int start, int length, Color color)
    {
      SplitAtStartAndEnd(start, length);
      List<TextPart> parts = GetParts(start, length);
      SolidTextBrush newBrush = new SolidTextBrush(color);
      foreach (TextPart part in parts)
      {
        if (part.Style == null)
          part.Style = new TextStyle(defaultStyle)
          {
            BackgroundBrush = newBrush
          };
        else
          part.Style = new TextStyle(part.Style)
          {
            BackgroundBrush = newBrush
          };
      }
      wasChangedRendering = true;
    }

    /// <summary>
    /// Same as the colour overload but with any brush; the brush instance is shared by all parts in
    /// the range.
    /// </summary>
    public void SetBackground(int start, int length, TextBrush textBrush)
    {
      SplitAtStartAndEnd(start, length);
      List<TextPart> textParts = GetParts(start, length);

      foreach (TextPart textPart in textParts)
      {
        if (textPart.Style == null)
          textPart.Style = new TextStyle(defaultStyle) { BackgroundBrush = textBrush };
        else
          textPart.Style = new TextStyle(textPart.Style) { BackgroundBrush = textBrush };
      }
      wasChangedRendering = true;
    }

    /// <summary>
    /// Appends at the end of the document; "\n" and "\n\f" become a new paragraph, and a page break
    /// also adds a break part.
    /// </summary>
    public void AppendText(string text, TextStyle style)
    {
      if (text == null) text = "";
      if (paragraphs.Count == 0)
        SetTextWithDefaultFormatting("");
      if (text == NewLine)
      {
        CreateNewParagraphFrom(this.Length);
      }
      else if (text == FormattedText.NewLine + FormattedText.NewPage)
      {
        int paragraphIndex = CreateNewParagraphFrom(this.Length);
        var paragraph = paragraphs[paragraphIndex];
        // The page-break part is placed at the last position of the paragraph the split returned.
        paragraph.Add(new TextPart("\f", paragraph.Length - 1, TextPartType.PageBreak, null, style));
      }
      else
      {
        // Other text goes right after the last part; a zero-length placeholder at that spot, such
        // as the one a new empty paragraph holds, is replaced instead of kept next to it.
        TextPart part = this.GetLastTextPart();
        int index = part.FromIndex + part.Length;
        if (ContainsPartWithStartIndex(index))
        {
          TextPart partByStartIndex = GetPartByStartIndex(index);
          if (partByStartIndex.Length == 0)
            RemovePart(index);
        }
        AddPart(index, new TextPart(text, index, style));
      }
      // -1 as the start tells listeners the change is an append at the end.
      OnTextChanged(new TextChangeEventArgs(-1, text.Length));
    }

    /// <summary>
    /// Appends the object as a one-space text part, matching InsertObject.
    /// </summary>
    public TextPart AppendObject(InlineObject obj)
    {
      return AppendObject(obj, " ", TextPartType.Text);
    }

    /// <summary>
    /// The new part copies the last part's style and records the object's millimetre size.
    /// </summary>
    public TextPart AppendObject(InlineObject obj, string objText, TextPartType type)
    {
      TextPart part = GetLastTextPart();
      int index = part.FromIndex + part.Length;
      TextPart newPart = new TextPart(objText, index, type, obj, part.GetStyleCopy());
      obj.Container = newPart;
      AddPart(index, newPart);
      newPart.SizeInMM = new SizeF(obj.SizeInMM.Width, obj.SizeInMM.Height);
      this.OnTextChanged(new TextChangeEventArgs(-1, objText.Length));
      return newPart;
    }

    /// <summary>
    /// By default the first source paragraph is merged into the current last paragraph and the
    /// remaining ones are added after it; with false, every source paragraph becomes a new one.
    /// </summary>
    public void AppendText(FormattedText formattedText, bool appendToLastParagraph = true)
    {
      TextPart lastPart = GetLastTextPart();
      int index = 0;
      if (lastPart != null)
        index = lastPart.FromIndex + lastPart.Length;
      if (appendToLastParagraph)
      {
        FormattedParagraph firstParagraph = formattedText.paragraphs.FirstOrDefault();
        if (firstParagraph != null)
        {
          // A length of 1 means the last paragraph holds only its break position, so it takes over
          // the incoming paragraph's definition.
          if (lastPart.Paragraph.Length == 1)
            lastPart.Paragraph.Definition = new ParagraphDefinition(firstParagraph.Definition);
          // This compares style references, not values; when they differ, unstyled incoming parts
          // receive a copy of the source's default so their look is kept.
          bool newDefaultStyle = formattedText.DefaultStyle != this.DefaultStyle;
          FormattedParagraph lastStyledParagraph = lastPart.Paragraph;
          // Iterates over a snapshot, so the source paragraph's part list is not read while parts
          // are being added here.
          foreach (TextPart part in new List<TextPart>(firstParagraph.Parts))
          {
            TextPart newPart = new TextPart(part, lastStyledParagraph);
            lastStyledParagraph.Add(newPart);
            if (newPart.Style == null && newDefaultStyle)
              newPart.Style = new TextStyle(formattedText.DefaultStyle);
          }
        }
        foreach (FormattedParagraph paragraph in formattedText.paragraphs.Skip(1))
          AppendCopiedParagraph(paragraph);
      }
      else
        foreach (FormattedParagraph paragraph in formattedText.paragraphs)
          AppendCopiedParagraph(paragraph);
    }

    /// <summary>
    /// Copies the paragraph and places it right after the current last paragraph without shifting
    /// anything.
    /// </summary>
    private void AppendCopiedParagraph(FormattedParagraph paragraph)
    {
      FormattedParagraph newParagraph = new FormattedParagraph(this, paragraph);
      if (paragraphs.Count == 0)
        newParagraph.BaseIndex = 0;
      else
        newParagraph.BaseIndex = paragraphs.Last().ToIndex;
      paragraphs.Add(newParagraph);
    }

    public void AppendMarkedText(String text, InlineObject obj)
    {
      AppendObject(obj, text, TextPartType.Marked);
    }

    /// <summary>
    /// Each line of the text becomes a marked part linked to obj, with a new paragraph between
    /// lines; the given style instance is assigned to every line.
    /// </summary>
    public void AppendMarkedText(string text, InlineObject obj, TextStyle style)
    {
      string[] lines = StringUtils.SplitLines(text);
      for (int i = 0; i < lines.Length; i++)
      {
        string line = lines[i];
        this.AppendObject(obj, line, TextPartType.Marked).Style = style;
        if (i != lines.Length - 1)
          this.CreateNewParagraphFrom(this.Length);
      }
    }

    /// <summary>
    /// Inserts at the current end; the style argument is not applied to the parts.
    /// </summary>
    public void AppendMarkedText(FormattedText text, InlineObject obj, TextStyle style)
    {
      InsertMarkedText(text, obj, this.Length);
    }

    /// <summary>
    /// Sets superscript-like positions as a toggle: if the first part already has the requested
    /// position, the whole range returns to Normal.
    /// </summary>
    public void SetTextPosition(int start, int length, TextPositionKind textPosition)
    {
      SplitAtStartAndEnd(start, length);
      List<TextPart> parts = GetParts(start, length);
      TextPart first = parts.FirstOrDefault();
      if (first != null)
        if (first.Style != null)
          if (first.Style.TextPosition == textPosition)
            textPosition = TextPositionKind.Normal;
      foreach (TextPart part in parts)
      {
        if (part.Style == null)
          part.Style = new TextStyle(defaultStyle) { TextPosition = textPosition };
        else if (part.Style.TextPosition != textPosition)
        {
          TextStyle style = new TextStyle(part.Style);
          style.TextPosition = textPosition;
          part.Style = style;
        }
      }
      wasChangedRendering = true;
    }

    /// <summary>
    /// With newBold null, the first part decides: an unstyled part makes the range bold, a styled
    /// one gets the opposite of its own state, and that choice applies to the whole range. With a
    /// bold first part and a plain second part, both end up not bold.
    /// </summary>
    public void SetBold(int start, int length, bool? newBold = null)
    {
      SplitAtStartAndEnd(start, length);
      List<TextPart> parts = GetParts(start, length);
      bool? toggleBackBold = newBold;
      foreach (TextPart part in parts)
      {
        if (part.Style == null)
        {
          if (toggleBackBold == null)
            toggleBackBold = true;
          // An unstyled part gets a clone of the default with FontStyle set outright, which
          // replaces any other flags in the default.
          if (toggleBackBold.Value)
            part.Style = new TextStyle(defaultStyle) { FontStyle = FontStyle.Bold };
          else
            part.Style = new TextStyle(defaultStyle) { FontStyle = FontStyle.Regular };
        }
        else
        {
          if (toggleBackBold == null)
            toggleBackBold = !part.Style.Bold;
          if (part.Style.Bold != toggleBackBold.Value)
          {
            TextStyle style = new TextStyle(part.Style);
            style.Bold = toggleBackBold.Value;
            part.Style = style;
          }
        }
      }
      wasChangedRendering = true;
    }

    /// <summary>
    /// Same toggle rule as SetBold, applied to italics.
    /// </summary>
    public void SetItalic(int start, int length, bool? newItalic = null)
    {
      SplitAtStartAndEnd(start, length);
      List<TextPart> parts = GetParts(start, length);
      bool? toggleBackItalic = newItalic;
      foreach (TextPart part in parts)
      {
        if (part.Style == null)
        {
          if (toggleBackItalic == null)
            toggleBackItalic = true;
          if (toggleBackItalic.Value)
            part.Style = new TextStyle(defaultStyle) { FontStyle = FontStyle.Italic };
          else
            part.Style = new TextStyle(defaultStyle) { FontStyle = FontStyle.Regular };
        }
        else
        {
          if (toggleBackItalic == null)
            toggleBackItalic = !part.Style.Italic;
          if (part.Style.Italic != toggleBackItalic.Value)
          {
            TextStyle style = new TextStyle(part.Style);
            style.Italic = toggleBackItalic.Value;
            part.Style = style;
          }
        }
      }
      wasChangedRendering = true;
    }

    /// <summary>
    /// Same toggle rule as SetBold, applied to underline.
    /// </summary>
    public void SetUnderline(int start, int length, bool? newUnderline = null)
    {
      SplitAtStartAndEnd(start, length);
      List<TextPart> parts = GetParts(start, length);
      bool? toggleBackUnderline = newUnderline;
      foreach (TextPart part in parts)
      {
        if (part.Style == null)
        {
          if (toggleBackUnderline == null)
            toggleBackUnderline = true;
          if (toggleBackUnderline.Value)
            part.Style = new TextStyle(defaultStyle) { FontStyle = FontStyle.Underline };
          else
            part.Style = new TextStyle(defaultStyle) { FontStyle = FontStyle.Regular };
        }
        else
        {
          if (toggleBackUnderline == null)
            toggleBackUnderline = !part.Style.Underline;
          if (part.Style.Underline != toggleBackUnderline.Value)
          {
            TextStyle style = new TextStyle(part.Style);
            style.Underline = toggleBackUnderline.Value;
            part.Style = style;
          }
        }
      }
      wasChangedRendering = true;
    }

    /// <summary>
    /// Same toggle rule as SetBold, applied to strikeout.
    /// </summary>
    public void SetStrikeout(int start, int length, bool? newStrikeout = null)
    {
      SplitAtStartAndEnd(start, length);
      List<TextPart> parts = GetParts(start, length);
      bool? toggleBackStrikeout = newStrikeout;
      foreach (TextPart part in parts)
      {
        if (part.Style == null)
        {
          if (toggleBackStrikeout == null)
            toggleBackStrikeout = true;
          if (toggleBackStrikeout.Value)
            part.Style = new TextStyle(defaultStyle) { FontStyle = FontStyle.Strikeout };
          else
            part.Style = new TextStyle(defaultStyle) { FontStyle = FontStyle.Regular };
        }
        else
        {
          if (toggleBackStrikeout == null)
            toggleBackStrikeout = !part.Style.Strikeout;
          if (part.Style.Strikeout != toggleBackStrikeout.Value)
          {
            TextStyle style = new TextStyle(part.Style);
            style.Strikeout = toggleBackStrikeout.Value;
            part.Style = style;
          }
        }
      }
      wasChangedRendering = true;
    }

    /// <summary>
    /// For an empty range only the start is split, because the end would be the same position.
    /// </summary>
    private void SplitAtStartAndEnd(int start, int length)
    {
      SplitAt(start);
      if (length != 0)
        SplitAt(start + length);
    }

    /// <summary>
    /// Moves each part to the next larger predefined size. If the list held 10, 12 and 14, a
    /// 12-point part would become 14 and a 14-point part would stay at 14.
    /// </summary>
    public void IncreaseFontSize(int start, int length)
    {
      SplitAtStartAndEnd(start, length);
      List<TextPart> parts = GetParts(start, length);
      int largest = FontExtension.PredefinedSizes.Max();
      foreach (TextPart part in parts)
      {
        float currentFontSize = part.Style == null ? DefaultStyle.FontSize : part.Style.FontSize;
        int newSize = FontExtension.PredefinedSizes.Where(x => x > currentFontSize)
            .OrderBy(x => x)
            .FirstOrDefault();
        // FirstOrDefault gives 0 when no size is larger, which is replaced by the largest size.
        if (newSize == 0) newSize = largest;
        SetNewFontSizeToPart(part, newSize);
      }
      wasChangedRendering = true;
    }

    /// <summary>
    /// An unstyled part gets a default clone; a styled part is cloned only when its font size
    /// actually changes.
    /// </summary>
    private void SetNewFontSizeToPart(TextPart part, float fontSize)
    {
      if (part.Style == null)
      {
        part.Style = new TextStyle(defaultStyle) { FontSize = fontSize };
        return;
      }
      if (part.Style.Font.Size != fontSize)
      {
        TextStyle style = new TextStyle(part.Style);
        style.FontSize = fontSize;
        part.Style = style;
      }
    }

    /// <summary>
    /// Moves each part to the next smaller predefined size; Math.Max turns the 0 returned when
    /// nothing is smaller into the smallest size.
    /// </summary>
    public void DecreaseFontSize(int start, int length)
    {
      SplitAtStartAndEnd(start, length);
      List<TextPart> parts = GetParts(start, length);
      int smallest = FontExtension.PredefinedSizes.Min();
      foreach (TextPart part in parts)
      {
        float currentFontSize = part.Style == null ? DefaultStyle.FontSize : part.Style.FontSize;
        int newSize = Math.Max(FontExtension.PredefinedSizes.Where(x => x < currentFontSize)
            .OrderByDescending(x => x)
            .FirstOrDefault(), smallest);
        SetNewFontSizeToPart(part, newSize);
      }
      wasChangedRendering = true;
    }

    /// <summary>
    /// A size of zero or less is ignored, leaving the parts unchanged.
    /// </summary>
    public void SetFontSize(int start, int length, float size)
    {
      if (size <= 0) return;
      SplitAtStartAndEnd(start, length);
      List<TextPart> parts = GetParts(start, length);
      foreach (TextPart part in parts)
        SetNewFontSizeToPart(part, size);
      wasChangedRendering = true;
    }

    public void SetFontName(int start, int length, string fontName)
    {
      this.SplitAtStartAndEnd(start, length);
      List<TextPart> parts = this.GetParts(start, length);
      foreach (TextPart part in parts)
      {
        // An unstyled part also gets the default font's size set explicitly together with the new
        // name.
        if (part.Style == null)
          part.Style = new TextStyle(this.defaultStyle) { FontName = fontName, FontSize = defaultStyle.Font.Size };
        else if (part.Style.Font.Name != fontName)
        {
          TextStyle style = new TextStyle(part.Style);
          style.FontName = fontName;
          part.Style = style;
        }
      }
      wasChangedRendering = true;
    }

    /// <summary>
    /// Compares FontFamily objects by reference, but stores only the family name in the cloned
    /// style.
    /// </summary>
    public void SetFontFamily(int start, int length, FontFamily fontFamily)
    {
      this.SplitAtStartAndEnd(start, length);
      List<TextPart> parts = this.GetParts(start, length);
      foreach (TextPart part in parts)
      {
        if (part.Style == null)
          part.Style = new TextStyle(this.defaultStyle) { FontName = fontFamily.Name };
        else if (part.Style.Font.FontFamily != fontFamily)
        {
          TextStyle style = new TextStyle(part.Style);
          style.FontName = fontFamily.Name;
          part.Style = style;
        }
      }
      wasChangedRendering = true;
    }

    /// <summary>
    /// Writes a &lt;text&gt; element containing the default style, the pooled styles, an optional
    /// style-set reference, the definition and the paragraphs under &lt;content&gt;.
    /// </summary>
    public void SaveToXml(XmlTextWriter writer)
    {
      writer.WriteStartElement("text");
      writer.WriteStartElement("default");
      defaultStyle.SaveToXml(writer);
      writer.WriteEndElement();
      // Must run before the paragraphs are written, because it assigns the shared names that each
      // part's style carries.
      CompressTextStyles();
      SaveUsedStyles(writer);
      if (this.styleSet != null)
      {
        writer.WriteStartElement("style-set");
        writer.WriteAttributeString("ref", this.styleSet.Name);
        writer.WriteEndElement();
      }
      definition?.Save(writer);
      writer.WriteStartElement("content");
      foreach (FormattedParagraph paragraph in paragraphs)
        paragraph.Save(writer);
      writer.WriteEndElement();
      writer.WriteEndElement();
    }

    private void SaveUsedStyles(XmlTextWriter writer)
    {
      writer.WriteStartElement("styles");
      foreach (var style in usedStyles)
        style.Value.SaveToXml(writer);
      writer.WriteEndElement();
    }

    /// <summary>
    /// Collects the distinct part styles into usedStyles. Styles are grouped by hash code and
    /// compared with Equals; the first of each group is named "S1", "S2" and so on, and equal
    /// styles take the same name. Three parts with styles A, B and one equal to A produce S1, S2
    /// and S1.
    /// </summary>
    private void CompressTextStyles()
    {
      usedStyles = new Dictionary<string, TextStyle>();
      int styleId = 1;
      Dictionary<int, List<TextStyle>> sameHashCode = new Dictionary<int, List<TextStyle>>();
      foreach (FormattedParagraph paragraph in this.paragraphs)
        foreach (TextPart textPart in paragraph.Parts)
        {
          if (textPart != null)
          {
            if (textPart.Style != null)
            {
              bool add = true;
              int hashCode = textPart.Style.GetHashCode();
              if (sameHashCode.ContainsKey(hashCode))
              {
                foreach (TextStyle style in sameHashCode[hashCode])
                {
                  if (style.Equals(textPart.Style))
                  {
                    // Renames the part's own style object, which may also be shared with other
                    // parts.
                    textPart.Style.Name = style.Name;
                    add = false;
                  }
                }
              }
              else
                sameHashCode.Add(hashCode, new List<TextStyle>());
              if (add)
              {
                textPart.Style.Name = "S" + styleId;
                styleId++;
                sameHashCode[hashCode].Add(textPart.Style);
                usedStyles.Add(textPart.Style.Name, textPart.Style);
              }
            }
          }
        }
    }

    /// <summary>
    /// Rebuilds a text from the XML that SaveToXml writes. A missing element gives an empty text or
    /// null, depending on convertNullToEmpty.
    /// </summary>
    public static FormattedText LoadFromXml(XElement xElement, bool convertNullToEmpty)
    {
      if (xElement == null)
      {
        if (convertNullToEmpty)
          return new FormattedText();
        else
          return null;
      }
      FormattedText result = new FormattedText();
      // Drops the placeholder paragraph the constructor created, so only loaded paragraphs remain.
      result.Clear();
      XElement defaultStyleElement = xElement.Element("default");
      if (defaultStyleElement != null)
        result.defaultStyle = TextStyle.FromXElement(defaultStyleElement.Element("style"));

      XElement styleSetElement = xElement.Element("style-set");
      if (styleSetElement != null)
        TextStyleSet.GetStyleSet(XmlUtils.GetValue(styleSetElement.Attribute("ref")));

      XElement styles = xElement.Element("styles");
      if (styles != null)
      {
        // Pooled styles are loaded by name before the paragraphs, which are read with this text as
        // their owner.
        result.usedStyles = new Dictionary<string, TextStyle>();
        foreach (XElement style in styles.Elements("style"))
        {
          TextStyle textStyle = TextStyle.FromXElement(style);
          result.usedStyles.Add(textStyle.Name, textStyle);
        }
      }

      result.definition = DocumentDefinition.FromXElement(xElement.Element("definition"));

      XElement contentElement = xElement.Element("content");
      if (contentElement != null)
      {
        StringBuilder b = new StringBuilder();
        foreach (XElement paragraphElement in contentElement.Elements("paragraph"))
        {
          FormattedParagraph paragraph = FormattedParagraph.FromXElement(result, paragraphElement);
          // Paragraphs without parts are skipped, so positions stay continuous.
          if (paragraph.Parts.Count > 0)
          {
            b.Append(paragraph.GetPlainText());
            result.AddParagraph(paragraph);
          }
        }
      }
      // Must run after all paragraphs are loaded so that repeated identities can be matched across
      // the whole document.
      result.FixInlineElementIdentities();
      return result;
    }

    /// <summary>
    /// Inline template elements that carry the same non-empty Identity are redirected to the first
    /// instance found, so after loading all references to one identity share a single object.
    /// </summary>
    private void FixInlineElementIdentities()
    {
      Dictionary<string, TemplateElement> usedElements = new Dictionary<string, TemplateElement>();

      foreach (var paragraph in paragraphs)
      {
        foreach (var part in paragraph.Parts)
        {
          TemplateInlineElement inlineElement = part.InlineObject as TemplateInlineElement;
          if (inlineElement != null)
          {
            var templateElement = inlineElement.Element as TemplateElement;
            if (templateElement != null)
            {
              if (!string.IsNullOrEmpty(templateElement.Identity))
              {
                if (usedElements.ContainsKey(templateElement.Identity))
                {
                  inlineElement.Element = usedElements[templateElement.Identity];
                }
                else
                  usedElements.Add(templateElement.Identity, templateElement);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Leaves no paragraphs at all, so it is only used where paragraphs are added right afterwards.
    /// </summary>
    private void Clear()
    {
      paragraphs.Clear();
    }

    /// <summary>
    /// Collapses everything into one unstyled part of one paragraph; earlier paragraph breaks stay
    /// in that part as Environment.NewLine characters.
    /// </summary>
    public void ClearFormatting()
    {
      SetTextWithDefaultFormatting(this.Text);
      renderings.Clear();
    }

    /// <summary>
    /// Takes everything from the index to the end.
    /// </summary>
    public FormattedText Substring(int index)
    {
      return Substring(index, Length - index);
    }

    /// <summary>
    /// Returns a formatted copy of the range; it also splits this text's parts at the range edges.
    /// </summary>
    public FormattedText Substring(int index, int length)
    {
      SplitAtStartAndEnd(index, length);
      List<TextPart> selectedParts = GetParts(index, length);
      FormattedText result = new FormattedText();
      result.defaultStyle = new TextStyle(defaultStyle);
      FormattedParagraph lastUsedParagraph = null;
      FormattedParagraph resultParagraph = null;
      if (selectedParts.Count > 0)
      {
        result.paragraphs.Clear();
        // If the first selected part starts one position after the index, the range began on a
        // break, so the copy opens with an empty paragraph.
        if (selectedParts.First().FromIndex == index + 1)
          result.paragraphs.Add(new FormattedParagraph(result, new List<TextPart>() { new TextPart("", index, defaultStyle) }, selectedParts.First().Paragraph.Definition) { BaseIndex = index });
        foreach (TextPart part in selectedParts)
        {
          // A new result paragraph, with a copied definition, starts whenever the source paragraph
          // changes.
          if (lastUsedParagraph != part.Paragraph)
          {
            resultParagraph = new FormattedParagraph(result);
            resultParagraph.Definition = new ParagraphDefinition(part.Paragraph.Definition);
            result.AddParagraph(resultParagraph);
            lastUsedParagraph = part.Paragraph;
          }
          resultParagraph.Add(new TextPart(part, null));
        }
        // Likewise, if the last part ends one position before the range's end, an empty trailing
        // paragraph stands for the final break.
        if (selectedParts.Last().ToIndex == index + length - 1)
          result.paragraphs.Add(new FormattedParagraph(result, new List<TextPart>() { new TextPart("", index + length - 1, defaultStyle) }, selectedParts.Last().Paragraph.Definition) { BaseIndex = index + length - 1 });
      }
      return result;
    }

    /// <summary>
    /// Null and zero-length parts are ignored; a line-break part starts a new paragraph instead of
    /// being stored.
    /// </summary>
    public void AppendTextPart(TextPart textPart)
    {
      if (textPart == null) return;
      if (textPart.Length == 0) return;
      TextPart part = GetLastTextPart();
      int index = part.FromIndex + part.Length;

      if (textPart.Type == TextPartType.LineBreak)
        CreateNewParagraphFrom(index);
      else
      {
        // A copy of the part is placed at the end position; the caller's part is not put into this
        // text.
        textPart = new TextPart(textPart, null, index);
        if (ContainsPartWithStartIndex(index))
        {
          TextPart partByStartIndex = GetPartByStartIndex(index);
          if (partByStartIndex.Length == 0)
            RemovePart(index);
        }
        AddPart(index, textPart);
      }
      this.OnTextChanged(new TextChangeEventArgs(-1, textPart.Length));
    }

    /// <summary>
    /// Returns the last part of the last paragraph, whatever its type, or null when there are no
    /// paragraphs.
    /// </summary>
    private TextPart GetLastTextPart()
    {
      if (paragraphs.Count == 0) return null;
      return paragraphs.Last().Parts.LastOrDefault();
    }

    /// <summary>
    /// Lays the text out in draft mode inside very large bounds at the given resolution and returns
    /// one new formatted text for each rendered line.
    /// </summary>
    public List<FormattedText> SplitToLines(int dpi)
    {
      TextRenderer renderer = new TextRenderer(dpi, dpi)
      {
        RenderMode = RenderMode.Draft,
        DrawBounds = new Rectangle(0, 0, 100000, 100000),
        Text = this
      };

      renderer.Calculate();

      List<FormattedText> result = new List<FormattedText>();
      foreach (RenderedTextLine line in renderer.Rendering.GetAllLines())
      {
        // The line's parts go through the part-list constructor, so each line is built by
        // appending its parts one by one.
        result.Add(new FormattedText(line.RenderedParts.Select(x => x.TextPart).ToList()));

      }

      return result;
    }

    /// <summary>
    /// Divides by four; GetPixelSize multiplies by four, so the two undo each other.
    /// </summary>
    public static float GetMmSize(float pixels)
    {
      return pixels / 4;
    }

    public static float GetPixelSize(float pixels)
    {
      return pixels * 4;
    }

    /// <summary>
    /// A null-safe deep copy.
    /// </summary>
    public static FormattedText Copy(FormattedText text)
    {
      if (text == null)
        return null;
      return new FormattedText(text);
    }

    /// <summary>
    /// Clears each part's generated text and shifts the selection ends at or after that part by the
    /// change in length. A part at 5 that shrinks from 8 to 3 characters moves a selection of 10–12
    /// to 5–7.
    /// </summary>
    public bool UpdateGeneratedParts(ref int selectionFrom, ref int selectionTo)
    {
      bool wasChange = false;
      foreach (FormattedParagraph paragraph in paragraphs)
      {
        // Parts are processed from last to first within each paragraph.
        for (int i = paragraph.Parts.Count - 1; i >= 0; i--)
        {
          TextPart part = paragraph.Parts[i];
          if (!String.IsNullOrEmpty(part.GeneratedText))
          {
            int oldLength = part.Length;
            part.GeneratedText = "";
            wasChange = true;
            if (oldLength != part.Length)
            {
              if (selectionFrom >= part.FromIndex)
                selectionFrom += part.Length - oldLength;
              if (selectionTo >= part.FromIndex)
                selectionTo += part.Length - oldLength;
            }
          }
        }
      }
      return wasChange;
    }

    /// <summary>
    /// Copies the page size, the default style and deep copies of the paragraphs, and drops cached
    /// renderings; the style set and the definition are not copied.
    /// </summary>
    public void ReplaceWith(FormattedText text)
    {
      this.defaultSizeInMM = text.defaultSizeInMM;
      if (text.defaultStyle != null)
        this.defaultStyle = new TextStyle(text.defaultStyle);
      // A new list is created, so paragraphs of the source are never shared with this text.
      this.paragraphs = new List<FormattedParagraph>(text.paragraphs.Count);
      foreach (FormattedParagraph paragraph in text.paragraphs)
      {
        FormattedParagraph newParagraph = new FormattedParagraph(this, paragraph);
        AddParagraph(newParagraph);
      }
      this.renderings.Clear();
    }



    /// <summary>
    /// Replaces the list instead of clearing it, so code still holding the old list keeps its
    /// contents.
    /// </summary>
    public void InvalidateCache()
    {
      renderings = new List<RenderedTextCache>();
    }

    /// <summary>
    /// Returns the first paged rendering, or null if none is cached.
    /// </summary>
    public RenderedTextCache GetPagedRendering()
    {
      int count = renderings.Count(x => x.RenderingType == RenderingType.Paged);
      return renderings.FirstOrDefault(x => x.RenderingType == RenderingType.Paged);
    }

    /// <summary>
    /// Both version bumps also raise the size version of the owner's owner, so a position change
    /// here is reported upward as a size change.
    /// </summary>
    public int IncreasePositionVersion()
    {
      this.positionVersion++;
      if (owner != null && owner.Owner != null)
        owner.Owner.IncreaseSizeVersion();
      return this.positionVersion;
    }

    public int IncreaseSizeVersion()
    {
      this.sizeVersion++;
      if (owner != null && owner.Owner != null)
        owner.Owner.IncreaseSizeVersion();
      return this.sizeVersion;
    }

    /// <summary>
    /// AppendLine adds Environment.NewLine after each paragraph; the final one is removed, so "a"
    /// and "b" give "a" + Environment.NewLine + "b".
    /// </summary>
    private string GetPlainText()
    {
      StringBuilder b = new StringBuilder();
      foreach (FormattedParagraph paragraph in paragraphs)
      {
        b.AppendLine(paragraph.GetPlainText());
      }
      if (b.Length > 0)
        b.Remove(b.Length - Environment.NewLine.Length, Environment.NewLine.Length);
      return b.ToString();
    }

    /// <summary>
    /// Uses a single '\n' between paragraphs, so each break takes one character, as in the index
    /// model.
    /// </summary>
    private string GetNativePlainText()
    {
      StringBuilder b = new StringBuilder();
      foreach (FormattedParagraph paragraph in paragraphs)
      {
        b.Append(paragraph.GetPlainText());
        b.Append('\n');
      }
      if (b.Length > 0)
        b.Remove(b.Length - 1, 1);
      return b.ToString();
    }

    /// <summary>
    /// Replaces all content with one paragraph that has a fresh definition and one part whose style
    /// is null, so it follows the default style.
    /// </summary>
    public void SetTextWithDefaultFormatting(string text)
    {
      paragraphs.Clear();
      FormattedParagraph paragraph = new FormattedParagraph(this) { Definition = new ParagraphDefinition() };
      AddParagraph(paragraph);
      TextPart part = new TextPart(text, 0, null);
      paragraph.Add(part);
    }

    /// <summary>
    /// Checks that every part is linked to a paragraph, that a line-break part can only be a
    /// paragraph's last part, and that part starts follow each other without gaps.
    /// </summary>
    public bool IsConsistent()
    {
      int last = 0;
      foreach (FormattedParagraph paragraph in paragraphs)
      {
        foreach (TextPart part in paragraph.Parts)
        {
          if (part.Paragraph == null) return false;
          if (part.Type == TextPartType.LineBreak && paragraph.Parts.Last() != part) return false;
          if (part.FromIndex != last) return false;
          last += part.Length;
        }
        // Each paragraph reserves one position after its parts, which the next paragraph's first
        // part must skip.
        last++;
      }
      return true;
    }

    /// <summary>
    /// Walks back over parts until the part before does not join to the current one
    /// (CanBreakAfter), and returns the start of the earliest part in the word; with no part at all
    /// it returns 0.
    /// </summary>
    public int GetWordStart(int index)
    {
      TextPart part = GetPartAt(index);
      if (part == null) part = GetNearestPartAt(index);
      if (part == null) return 0;
      TextPart currentPart = part;
      int currentIndex = 0;
      do
      {
        currentIndex = currentPart.FromIndex;
        currentPart = currentPart.GetPreviousPart(true);
      } while (currentPart != null && !currentPart.CanBreakAfter);
      return currentIndex;
    }

    /// <summary>
    /// A part that already allows a break after it ends the word; otherwise the walk goes forward
    /// to the first part that allows one, or to the last part reached.
    /// </summary>
    public int GetWordEnd(int index)
    {
      TextPart part = GetPartAt(index);
      if (part == null) part = GetNearestPartAt(index);
      if (part == null) return 0;
      if (part.CanBreakAfter)
        return part.ToIndex;
      TextPart currentPart = part;
      int currentIndex = 0;
      if (currentPart != null)
        currentIndex = currentPart.ToIndex;
      while (currentPart != null && !currentPart.CanBreakAfter)
      {
        currentPart = currentPart.GetNextPart(true);
        if (currentPart != null)
          currentIndex = currentPart.ToIndex;
      }
      return currentIndex;
    }

    /// <summary>
    /// Marks every part's position as stale so the next layout places all parts again.
    /// </summary>
    public void InvalidateAllPositions()
    {
      foreach (FormattedParagraph paragraph in paragraphs)
      {
        foreach (TextPart part in paragraph.Parts)
        {
          part.IncreasePositionVersion();
        }
      }
    }

    /// <summary>
    /// Chosen over the IFormattedTextStyle overload whenever the argument is statically a
    /// TextStyle; it does the same as SetTextStyle.
    /// </summary>
    public void SetStyle(int start, int length, TextStyle textStyle)
    {
      if (start < 0 || length < 0)
        throw new ArgumentException("Start and length cannot be negative numbers.");
      SplitAtStartAndEnd(start, length);
      List<TextPart> parts = GetParts(start, length);
      foreach (TextPart part in parts)
        part.Style = textStyle;
    }

    public override string ToString()
    {
      return this.Text;
    }

    /// <summary>
    /// Equality means the same number of paragraphs and pairwise equal paragraphs; the default
    /// style and definition are not compared.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null || this.GetType() != obj.GetType()) return false;
      FormattedText itext = (FormattedText)obj;
      if (itext.paragraphs.Count != this.paragraphs.Count) return false;
      for (int i = 0; i < itext.paragraphs.Count; i++)
        if (!this.paragraphs[i].Equals(itext.paragraphs[i]))
          return false;
      return true;
    }

    /// <summary>
    /// Hashes the plain text only.
    /// </summary>
    public override int GetHashCode()
    {
      return this.Text.GetHashCode();
    }

    /// <summary>
    /// An explicit cast that gives one unformatted paragraph holding the whole string.
    /// </summary>
    public static explicit operator FormattedText(String text)
    {
      return new FormattedText(text);
    }

    public static StringAlignment ConvertToStringAlignment(HorizontalAlignment alignment)
    {
      switch (alignment)
      {
        case HorizontalAlignment.Left:
          return StringAlignment.Near;
        case HorizontalAlignment.Center:
          return StringAlignment.Center;
        case HorizontalAlignment.Right:
          return StringAlignment.Far;
        // StringAlignment has no justified value, so Justified maps to Near, and converting back
        // gives Left.
        case HorizontalAlignment.Justified:
          return StringAlignment.Near;
        default:
          return StringAlignment.Near;
      }
    }

    public static HorizontalAlignment ConvertFromStringAlignment(StringAlignment alignment)
    {
      switch (alignment)
      {
        case StringAlignment.Near:
          return HorizontalAlignment.Left;
        case StringAlignment.Center:
          return HorizontalAlignment.Center;
        case StringAlignment.Far:
          return HorizontalAlignment.Right;
        default:
          return HorizontalAlignment.Left;
      }
    }

    /// <summary>
    /// Appends one paragraph per line of the input, each copying the previous paragraph's
    /// definition.
    /// </summary>
    public void AppendParagraphs(string text, TextStyle defaultStyle)
    {
      // Carriage returns are dropped so "\r\n" and "\n" input split the same way.
      text = text.Replace("\r", ""); // clean the text
      var lines = text.Split('\n');

      foreach (var line in lines)
      {
        // The empty part of the new paragraph is a zero-length placeholder, which AppendText then
        // replaces with the line's text.
        AppendEmptyParagraph(new ParagraphDefinition(paragraphs.LastOrDefault()?.Definition));
        AppendText(line, defaultStyle);
      }
    }
  }
}
