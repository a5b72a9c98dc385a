/*
 * Defines SysML visibility kinds as a typed enumeration, in which each instance adds itself to one
 * shared static SysMLVisibilityTypes collection when it is constructed. The static readonly fields
 * at the end create the five shown kinds. Every lookup and every list handed out reads that shared
 * collection. Equality rests on Name alone, so instances with the same Name compare equal and hash
 * alike.
 */
using System;
using System.Linq;
using GarreTix.Common.Enumerations;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.DiagramItems.SysML2.BuildingBlocks
{
	[Serializable]
	public class SysMLVisibilityType : ITypedEnumerationItem
	{

		public class SysMLVisibilityTypes : TypedEnumeration<SysMLVisibilityType>
		{
			public override SysMLVisibilityType GetDefaultItem()
			{
				return Undefined;
			}
		}

		/// <summary>
		/// This field must stay above the static readonly items below, because static initializers
		/// run in textual order and each item's constructor adds itself to this collection.
		/// </summary>
		private static SysMLVisibilityTypes enumeration = new SysMLVisibilityTypes();

		public static SysMLVisibilityTypes Enumeration
		{
			get { return enumeration; }
		}

		[ComparisonKey]
		public string Name { get; private set; }

		public string LocalizedName { get; private set; }

		public string Symbol { get; private set; }

		public int SortIndex { get; private set; }

		/// <summary>
		/// Public gives "public (+)". LastUsed has a null Name, so the concatenation yields " (Last
		/// Used)", which Trim turns into "(Last Used)".
		/// </summary>
		public string Text
		{
			get
			{
				if(String.IsNullOrWhiteSpace(Symbol))
					return Name;
				else
					return (Name + " (" + Symbol + ")").Trim();
			}
		}

		ITypedEnumeration ITypedEnumerationItem.Enumeration
		{
			get { return enumeration; }
		}


		private SysMLVisibilityType()
		{
		}

		public SysMLVisibilityType(string name, string symbol, int sortIndex)
		{
			this.Name = name;
			this.Symbol = symbol;
			this.SortIndex = sortIndex;

			// A sort index of -1 still registers, as LastUsed does, while any lower value creates
			// an item that is not registered.
			if(sortIndex >= -1)
				enumeration.AddNewType(this);
		}

		public SysMLVisibilityType(string localizedName, string name, string symbol, int sortIndex) : this(name, symbol, sortIndex)
		{
			this.LocalizedName = localizedName;
		}

		public override string ToString()
		{
			return LocalizedName ?? Name;
		}

		/// <summary>
		/// Parses the Name, Text or Symbol for one of the visibility types.
		/// </summary>
		public static SysMLVisibilityType Parse(string text, SysMLVisibilityType defaultValue = null)
		{
			foreach(SysMLVisibilityType ct in enumeration.GetItems())
			{
				// The first match in enumeration order wins. Among the shown items, only LastUsed
				// has a null Name, so null text matches it, and only Undefined has an empty
				// Symbol, so empty text matches that.
				if(ct.Text == text || ct.Name == text || ct.Symbol == text)
					return ct;
			}
			return defaultValue ?? enumeration.GetDefaultItem();
		}

		/// <summary>
		/// Requires exactly the same runtime type, then compares Name only; Symbol and SortIndex
		/// are ignored.
		/// </summary>
		public override bool Equals(object obj)
		{
			// If parameter is null return false.
			if(obj == null || GetType() != obj.GetType())
				return false;
			// Return true if the fields match:
			return ((SysMLVisibilityType)obj).Name == Name;
		}

		public override int GetHashCode()
		{
			if(Name == null)
				return 0;

			return Name.GetHashCode();
		}

		/// <summary>
		/// A null left side against a non-null right side returns false here. A non-null left side
		/// against null reaches Equals, which also returns false.
		/// </summary>
		public static bool operator ==(SysMLVisibilityType value1, SysMLVisibilityType value2)
		{
			// If both are null, or both are same instance, return true.
			if(ReferenceEquals(value1, value2))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if(value1 is null)
			{
				return false;
			}

			return value1.Equals(value2);
		}

		public static bool operator !=(SysMLVisibilityType value1, SysMLVisibilityType value2)
		{
			return !(value1 == value2);
		}

		public static readonly SysMLVisibilityType LastUsed = new SysMLVisibilityType(null, "Last Used", -1);
		public static readonly SysMLVisibilityType Undefined = new SysMLVisibilityType("undefined", "", 0);
		public static readonly SysMLVisibilityType Public = new SysMLVisibilityType("public", "+", 1);
		public static readonly SysMLVisibilityType Protected = new SysMLVisibilityType("protected", "#", 3);
		public static readonly SysMLVisibilityType Private = new SysMLVisibilityType("private", "-", 4);

		public static SysMLVisibilityType[] GetVisibilityTypes(bool specificValuesOnly = false)
		{
			// Filtering on a non-null Name drops LastUsed, leaving the other four shown kinds.
			if(specificValuesOnly)
			{
				return enumeration.GetItems().Where(x => x.Name is not null).ToArray();
			}
			else
			{
				return enumeration.ToArray();
			}
		}

		public static string[] GetVisibilityTypeNames()
		{
			// Skips null or empty names, so LastUsed's null Name is left out.
			return enumeration.GetNames().Where(x => !string.IsNullOrEmpty(x)).ToArray();
		}

		public static SysMLVisibilityType ParseVisibility(char symbol)
		{
			// The char becomes a one-character string, so '+' becomes "+", and the enumeration
			// matches it as text.
			return enumeration.ParseByText(symbol.ToString());
		}

		public static SysMLVisibilityType ParseVisibilityByName(String name)
		{
			return enumeration.ParseByName(name);
		}

		public static SysMLVisibilityType ParseNullableVisibilityByName(String name)
		{
			return enumeration.ParseNullableByName(name);
		}

	}
}
