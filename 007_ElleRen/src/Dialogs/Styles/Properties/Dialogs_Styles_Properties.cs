/*
 * Holds small values for a styles property dialog: a name paired with any value, a color paired
 * with an integer index, and four boolean font flags. Each FontValue subclass builds a new Font
 * from a given font, setting or clearing just its own style bit and leaving the other style bits
 * as they are.
 */
using System;
using System.Drawing;

namespace ElleRen.Dialogs.Styles.Properties
{
	public class EnumItem
	{
		public string Name 
		{
			get;
			set;
		}

		public object Value
		{
			get;
			set;
		}

		/// <summary>
		/// Neither argument is checked, so a null name or value is stored as given.
		/// </summary>
		public EnumItem(string name, object value)
		{
			this.Name = name;
			this.Value = value;
		}
	}

	public abstract class FontValue
	{
		private bool value;
		public bool Value
		{
			get { return value; }
		}

		public FontValue(bool value)
		{
			this.value = value;
		}

		public abstract Font GetFont(Font font);
	}

	public class FontBoldValue : FontValue
	{
		public FontBoldValue(bool value)
			: base(value)
		{}

		public override Font GetFont(Font font)
		{
			// A false flag clears the bit with AND NOT, so Bold|Italic becomes Italic, while a
			// font without Bold keeps its style.
			FontStyle style = (Value ? font.Style | FontStyle.Bold : font.Style & ~FontStyle.Bold);
			// Each call returns a new Font and leaves the passed font unchanged.
			return new Font(font, style);
		}
	}

	public class FontItalicValue : FontValue
	{
		public FontItalicValue(bool value)
			: base(value)
		{ }

		public override Font GetFont(Font font)
		{
			FontStyle style = (Value ? font.Style | FontStyle.Italic : font.Style & ~FontStyle.Italic);
			return new Font(font, style);
		}
	}

	public class FontStrikeoutValue : FontValue
	{
		public FontStrikeoutValue(bool value)
			: base(value)
		{ }

		public override Font GetFont(Font font)
		{
			FontStyle style = (Value ? font.Style | FontStyle.Strikeout : font.Style & ~FontStyle.Strikeout);
			return new Font(font, style);
		}
	}

	public class FontUnderlineValue : FontValue
	{
		public FontUnderlineValue(bool value)
			: base(value)
		{ }

		public override Font GetFont(Font font)
		{
			FontStyle style = (Value ? font.Style | FontStyle.Underline : font.Style & ~FontStyle.Underline);
			return new Font(font, style);
		}
	}

	public class IndexedColor
	{
		private Color color;
		private int index;

		public Color Color
		{
			get { return color; }
		}

		public int Index
		{
			get { return index; }
		}

		public IndexedColor(Color color, int index)
		{
			this.color = color;
			this.index = index;
		}
	}
}
