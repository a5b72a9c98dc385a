/*
 * Holds the rule for one numbering level: which NumberingType to render, optional prefix, suffix
 * and format text, and whether the previous level's text goes in front. Each constructor chains to
 * the shorter one and then sets its own extra fields. Fields that the chosen constructor does not
 * take stay null, or false, and the type stays Numbers.
 */
using System;
using System.Xml.Serialization;

namespace ElleRen.Core.DiagramItems
{
	[Serializable]
	public class NumberingLevelDefinition
	{
		/// <summary>
		/// Stays Numbers unless a constructor argument or the setter gives another type.
		/// </summary>
		private NumberingType type = NumberingType.Numbers;
		public NumberingLevelDefinition() { }

		public NumberingLevelDefinition(NumberingType type, bool prependPreviousLevel): this()
		{
			this.type = type;
			this.prependPreviousLevel = prependPreviousLevel;
		}

		public NumberingLevelDefinition(NumberingType type, bool prependPreviousLevel, string prefix, string suffix)
			: this(type, prependPreviousLevel)
		{
			this.prefix = prefix;
			this.suffix = suffix;
		}

		public NumberingLevelDefinition(NumberingType type, bool prependPreviousLevel, string prefix, string suffix, string format)
			: this(type, prependPreviousLevel, prefix, suffix)
		{
			this.format = format;
		}

		public NumberingType Type
		{
			get { return type; }
			set { type = value; }
		}
		private string format;
		public string Format
		{
			get { return format; }
			set { format = value; }
		}
		private string prefix;
		public string Prefix
		{
			get { return prefix; }
			set { prefix = value; }
		}
		private string suffix;
		public string Suffix
		{
			get { return suffix; }
			set { suffix = value; }
		}
		private bool prependPreviousLevel;
		public bool PrependPreviousLevel
		{
			get { return prependPreviousLevel; }
			set { prependPreviousLevel = value; }
		}
	}
}
