/*
 * Holds named paragraph and text styles in a dictionary keyed by name. Default is built lazily and
 * filled by InitializeDefaultStyleSet with fixed paragraph styles (body text, compact text, code,
 * six headings, title, subtitle) and two character styles. A separate static list, StyleSets,
 * holds sets that callers add through the public list; GetStyleSet searches it by Name. Individual
 * styles are then found with GetStyle.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Drawing;

namespace GarreTix.Common.TextRendering.Objects;

[System.Serializable]
public class TextStyleSet
{
	private string name;

    /// <summary>
    /// Keyed by name; Dictionary.Add throws on a duplicate key, so each name appears once per set.
    /// </summary>
    private Dictionary<string, IFormattedTextStyle> styles = new Dictionary<string, IFormattedTextStyle>();

    /// <summary>
    /// Shared by every caller. GetStyleSet returns the first set whose Name matches, so when two
    /// sets share a name, the later one is never found.
    /// </summary>
    private static List<TextStyleSet> styleSets = new List<TextStyleSet>();

    public static List<TextStyleSet> StyleSets
    {
        get { return styleSets; }
    }

    private static TextStyleSet _default;

    /// <summary>
    /// First access creates the set and fills it; later accesses return the same instance.
    /// </summary>
    public static TextStyleSet Default
    {
        get 
        {
            if (_default == null)
            {
                _default = new TextStyleSet();
                _default.InitializeDefaultStyleSet();
            }
            return _default; 
        }
    }

    public string Name
    {
    	get { return name; }
		set { name = value; }
    }

    /// <summary>
    /// The dictionary's live value view, whose order is not guaranteed.
    /// </summary>
    public ICollection<IFormattedTextStyle> Styles
    {
    	get { return styles.Values; }
    }

    public TextStyleSet()
	{
	}

    /// <summary>
    /// The heading, title and subtitle styles set NextStyle to "Text", the body style added first,
    /// as the style for the paragraph that follows them. Every name here is distinct. Adding one
    /// that repeats an existing name would make Dictionary.Add throw on the first access to
    /// Default.
    /// </summary>
    private void InitializeDefaultStyleSet()
    {   
        ParagraphStyle pstyle0 = new ParagraphStyle();
        pstyle0.Name = "Text";
        pstyle0.ParagraphType = ParagraphType.Text;
        pstyle0.LineSpacing = 1.1f;
        pstyle0.SpaceAfter = 2;
        pstyle0.TextStyle = new TextStyle() { FontName = "Times New Roman", FontSize = 12, TextBrush = new SolidTextBrush(System.Drawing.Color.Black) };
        AddStyle(pstyle0);

        ParagraphStyle pstyle0c = new ParagraphStyle();
        pstyle0c.Name = "Compact Text";
        pstyle0c.ParagraphType = ParagraphType.Text;
        pstyle0c.TextStyle = new TextStyle() { FontName = "Times New Roman", FontSize = 12, TextBrush = new SolidTextBrush(System.Drawing.Color.Black) };
        AddStyle(pstyle0c);

        ParagraphStyle pstyle0code = new ParagraphStyle();
        pstyle0code.Name = "Code";
        pstyle0code.ParagraphType = ParagraphType.Text;
        pstyle0code.TextStyle = new TextStyle() { FontName = "Courier New", FontSize = 11, TextBrush = new SolidTextBrush(System.Drawing.Color.Black) };
        AddStyle(pstyle0code);

        ParagraphStyle pstyle1 = new ParagraphStyle();
        pstyle1.Name = "Heading1";
        pstyle1.NextStyle = pstyle0.Name;
        pstyle1.ParagraphType = ParagraphType.Heading1;
        pstyle1.SpaceBefore = 4;
        pstyle1.TextStyle = new TextStyle() { FontName = "Tahoma", FontSize = 16, Bold = true, TextBrush = new SolidTextBrush(System.Drawing.Color.FromArgb(17, 38, 73)) };
        AddStyle(pstyle1);

        ParagraphStyle pstyle2 = new ParagraphStyle();
        pstyle2.Name = "Heading2";
        pstyle2.NextStyle = pstyle0.Name;
        pstyle2.ParagraphType = ParagraphType.Heading2;
        pstyle2.SpaceBefore = 4;
        pstyle2.TextStyle = new TextStyle() { FontName = "Tahoma", FontSize = 14, Bold = true, TextBrush = new SolidTextBrush(System.Drawing.Color.FromArgb(35, 79, 124)) };
        AddStyle(pstyle2);

        ParagraphStyle pstyle3 = new ParagraphStyle();
        pstyle3.Name = "Heading3";
        pstyle3.NextStyle = pstyle0.Name;
        pstyle3.ParagraphType = ParagraphType.Heading3;
        pstyle3.SpaceBefore = 4;
        pstyle3.TextStyle = new TextStyle() { FontName = "Tahoma", FontSize = 14, Bold = true, TextBrush = new SolidTextBrush(System.Drawing.Color.FromArgb(76, 122, 154)) };
        AddStyle(pstyle3);

        ParagraphStyle pstyle4 = new ParagraphStyle();
        pstyle4.Name = "Heading4";
        pstyle4.NextStyle = pstyle0.Name;
        pstyle4.ParagraphType = ParagraphType.Heading4;
        pstyle4.SpaceBefore = 4;
        pstyle4.TextStyle = new TextStyle() { FontName = "Tahoma", FontSize = 14, Italic = true, TextBrush = new SolidTextBrush(System.Drawing.Color.FromArgb(108, 166, 187)) };
        AddStyle(pstyle4);

        ParagraphStyle pstyle5 = new ParagraphStyle();
        pstyle5.Name = "Heading5";
        pstyle5.NextStyle = pstyle0.Name;
        pstyle5.ParagraphType = ParagraphType.Heading4;
        pstyle5.SpaceBefore = 4;
        pstyle5.TextStyle = new TextStyle() { FontName = "Tahoma", FontSize = 12, Bold = true, TextBrush = new SolidTextBrush(System.Drawing.Color.FromArgb(35, 79, 124)) };
        AddStyle(pstyle5);

        ParagraphStyle pstyle6 = new ParagraphStyle();
        pstyle6.Name = "Heading6";
        pstyle6.NextStyle = pstyle0.Name;
        pstyle6.ParagraphType = ParagraphType.Heading4;
        pstyle6.SpaceBefore = 4;
        pstyle6.TextStyle = new TextStyle() { FontName = "Tahoma", FontSize = 12, Italic = true, TextBrush = new SolidTextBrush(System.Drawing.Color.FromArgb(76, 122, 154)) };
        AddStyle(pstyle6);

        ParagraphStyle pstyleTitle = new ParagraphStyle();
        pstyleTitle.Name = "Title";
        pstyleTitle.NextStyle = pstyle0.Name;
        pstyleTitle.ParagraphType = ParagraphType.Title;
        pstyleTitle.TextStyle = new TextStyle() { FontName = "Tahoma", FontSize = 28, Bold = true, TextBrush = new SolidTextBrush(System.Drawing.Color.Black) };
        AddStyle(pstyleTitle);

        ParagraphStyle pstyleSubtitle = new ParagraphStyle();
        pstyleSubtitle.Name = "Subtitle";
        pstyleSubtitle.NextStyle = pstyle0.Name;
        pstyleSubtitle.ParagraphType = ParagraphType.Title;
        pstyleSubtitle.TextStyle = new TextStyle() { FontName = "Tahoma", FontSize = 14, Bold = true, Italic = true, TextBrush = new SolidTextBrush(System.Drawing.Color.Black) };
        AddStyle(pstyleSubtitle);

        TextStyle tstyleEphasis = new TextStyle();
        tstyleEphasis.Name = "Ephasis";
        tstyleEphasis.FontName = "Times New Roman";
        tstyleEphasis.FontSize = 12;
        tstyleEphasis.Italic = true;
        tstyleEphasis.TextBrush = new SolidTextBrush(System.Drawing.Color.Navy);
        AddStyle(tstyleEphasis);

        TextStyle tstyleStrong = new TextStyle();
        tstyleStrong.Name = "Strong";
        tstyleStrong.FontName = "Times New Roman";
        tstyleStrong.FontSize = 12;
        tstyleStrong.Bold = true;
        tstyleStrong.TextBrush = new SolidTextBrush(System.Drawing.Color.Black);
        AddStyle(tstyleStrong);
    }

    private void AddStyle(IFormattedTextStyle style)
    {
        // Uses the style's own Name as the key.
        styles.Add(style.Name, style);
    }

    /// <summary>
    /// Returns null for a null name or one not in this set; the lookup uses the dictionary's
    /// default case-sensitive comparison.
    /// </summary>
    public IFormattedTextStyle GetStyle(string name)
    {
        if (name == null) return null;
        if (styles.ContainsKey(name))
        {
            return styles[name];
        }
        return null;
    }

	public static TextStyleSet GetStyleSet(string name)
	{
		// Returns null when no set in StyleSets has this name.
		return styleSets.FirstOrDefault(x => x.Name == name);
	}

    /// <summary>
    /// Unlike the private overload, uses the given name as the key, which may differ from
    /// style.Name; a name already present throws.
    /// </summary>
    public void AddStyle(string name, IFormattedTextStyle style)
    {
        styles.Add(name, style);
    }
}
