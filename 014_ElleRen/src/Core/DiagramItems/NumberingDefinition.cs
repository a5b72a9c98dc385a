/*
 * Builds numbering text such as "2.4." from a list of per-level rules, and keeps a registry of
 * definitions by name for the whole process. A definition built with isGlobal true registers
 * itself, which is how the five static presets can be found through GetDefinition. GetNumber picks
 * a level rule through GetDefinitionForLevel. It then joins the previous text, the prefix, the
 * converted number and the suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems
{
	[Serializable]
	public class NumberingDefinition
	{
		/// <summary>
		/// Static field initializers run in text order, so this dictionary has to be declared above
		/// the presets, whose constructors call Add on it.
		/// </summary>
		private static Dictionary<string, NumberingDefinition> globalDefinitions = new Dictionary<string,NumberingDefinition>();

		public NumberingDefinition(string name, bool isGlobal)
		{
			this.name = name;
			this.isGlobal = isGlobal;

			if (isGlobal)
			{
				// Dictionary.Add throws ArgumentException for a name that is already registered,
				// so two global definitions cannot share a name.
				globalDefinitions.Add(name, this);
			}
		}

		private string name;
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		private bool isGlobal = false;
		public bool IsGlobal
		{
			get { return isGlobal; }
		}

		private List<NumberingLevelDefinition> levels = new List<NumberingLevelDefinition>();
		public List<NumberingLevelDefinition> Levels
		{
			get { return levels; }
			set { levels = value; }
		}

		/// <summary>
		/// The object initializer runs after the constructor has registered the instance, and it
		/// replaces the empty list with this single rule.
		/// </summary>
		public static readonly NumberingDefinition Numbers = new NumberingDefinition("Numbers", true)
			{
				levels = new List<NumberingLevelDefinition>() { new NumberingLevelDefinition(NumberingType.Numbers, true, "", ".") }
			};

		public static readonly NumberingDefinition RomanNumbers = new NumberingDefinition("RomanNumbers", true)
		{
			levels = new List<NumberingLevelDefinition>() { new NumberingLevelDefinition(NumberingType.RomanNumbersUpperCase, true, "", ".") }
		};

		public static readonly NumberingDefinition Letters = new NumberingDefinition("Letters", true)
		{
			levels = new List<NumberingLevelDefinition>() { new NumberingLevelDefinition(NumberingType.LettersUpperCase, true, "", ".") }
		};


		public static readonly NumberingDefinition NumbersLetters = new NumberingDefinition("NumbersLetters", true)
		{
			levels = new List<NumberingLevelDefinition>()
			{
				new NumberingLevelDefinition(NumberingType.Numbers, true),
				new NumberingLevelDefinition(NumberingType.LettersLowerCase, true)
			}
		};

		public static readonly NumberingDefinition NumbersLettersUpperCase = new NumberingDefinition("NumbersLettersUpperCase", true)
		{
			levels = new List<NumberingLevelDefinition>()
			{
				new NumberingLevelDefinition(NumberingType.Numbers, true),
				new NumberingLevelDefinition(NumberingType.LettersUpperCase, true)
			}
		};

		/// <summary>
		/// Returns defaultNumbering, which is null unless given, when no global definition has the
		/// name; ContainsKey throws on a null name.
		/// </summary>
		public static NumberingDefinition GetDefinition(string name, NumberingDefinition defaultNumbering = null)
		{
			if (globalDefinitions.ContainsKey(name))
			{
				return globalDefinitions[name];
			}
			else
				return defaultNumbering;
		}

		public NumberingLevelDefinition GetDefinitionForLevel(int level)
		{
			if (levels.Count == 0) return null;
			if (levels.Count == 1) return levels[0];
			// With several rules the level wraps around: for NumbersLetters, level 2 gives 2 % 2 =
			// 0 (the Numbers rule) and level 3 gives 1 (the lower-case letter rule).
			return levels[level % levels.Count];
		}

		public string GetNumber(int level, int number, string previous)
		{
			StringBuilder sb = new StringBuilder();
			NumberingLevelDefinition def = GetDefinitionForLevel(level);
			// Needs at least one level rule, since def is null otherwise. Example with Numbers at
			// level 0, number 4, previous "2.": prepend is true and the prefix is empty, so the
			// result is "2." + "4" + "." = "2.4.".
			if (def.PrependPreviousLevel && previous != null)
			{
				sb.Append(previous);
			}
			sb.Append(def.Prefix);
			
			switch (def.Type)
			{
				case NumberingType.Numbers:
					if (string.IsNullOrEmpty(def.Format))
					{
						sb.Append(number);
					}
					else
					{
						sb.Append(number);
					}
					break;
				case NumberingType.RomanNumbersLowerCase:
					sb.Append(ConversionUtils.ToRoman(number).ToLower());
					break;
				case NumberingType.RomanNumbersUpperCase:
					sb.Append(ConversionUtils.ToRoman(number).ToUpper());
					break;
				case NumberingType.LettersLowerCase:
					sb.Append(ConversionUtils.ToLetters(number).ToLower());
					break;
				case NumberingType.LettersUpperCase:
					sb.Append(ConversionUtils.ToLetters(number).ToUpper());
					break;
			}
			sb.Append(def.Suffix);

			return sb.ToString();
		}
	}
}
