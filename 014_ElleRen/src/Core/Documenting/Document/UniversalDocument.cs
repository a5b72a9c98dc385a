/*
 * Root of a document: named sections, color and font lists, and the FormattedText it came from.
 * GetColor and both GetFont overloads are lookup-or-add calls: they return the first matching
 * entry or append a new one tied to this document, so repeated requests for the same color or font
 * share one entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Documenting.Document
{
	public class UniversalDocument
	{
		private string name;
		private List<UniversalSection> sections = new List<UniversalSection>();
		private List<DefinedColor> colors = new List<DefinedColor>();
		private List<DefinedFont> fonts = new List<DefinedFont>();
		private FormattedText originalText;

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public List<UniversalSection> Sections
		{
			get { return sections; }
			set { sections = value; }
		}
		public List<DefinedColor> Colors
		{
			get { return colors; }
			set { colors = value; }
		}
		public List<DefinedFont> Fonts
		{
			get { return fonts; }
			set { fonts = value; }
		}
		public FormattedText OriginalText
		{
			get { return originalText; }
			set { originalText = value; }
		}

		public DefinedColor GetColor(Color color)
		{
			// Color equality compares the stored value and whether the color is named, so
			// Color.Red and the same ARGB from FromArgb make two entries.
			DefinedColor definedColor = colors.FirstOrDefault(x => x.Color == color);
			if (definedColor == null)
			{
				definedColor = new DefinedColor(this, color);
				colors.Add(definedColor);
				return definedColor;
			}
			else
				return definedColor;
		}
		public DefinedFont GetFont(Font font)
		{
			// TextPosition is not compared here, so this can return an entry made by the TextStyle
			// overload with any position.
			DefinedFont definedFont = fonts.FirstOrDefault(x => x.Font.Equals(font));
			if (definedFont == null)
			{
				definedFont = new DefinedFont(this, font);
				fonts.Add(definedFont);
				return definedFont;
			}
			else
				return definedFont;
		}
		public DefinedFont GetFont(TextStyle style)
		{
			// Matches name, size, style and position field by field rather than through
			// Font.Equals.
			DefinedFont definedFont = fonts.FirstOrDefault(x =>
				x.Font.Name == style.FontName && x.Font.Size == style.FontSize && x.Font.Style == style.FontStyle && x.TextPosition == style.TextPosition);
			if (definedFont == null)
			{
				// Size is raised to at least 1 because Font rejects sizes of zero or less.
				definedFont = new DefinedFont(this, new Font(style.FontName, Math.Max(style.FontSize, 1f), style.FontStyle));
				definedFont.TextPosition = style.TextPosition;
				fonts.Add(definedFont);
				return definedFont;
			}
			else
				return definedFont;
		}

		public void AddSection(UniversalSection section)
		{
			this.sections.Add(section);
		}
	}
}
