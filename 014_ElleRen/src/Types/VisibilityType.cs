/*
 * Defines a fixed set of member visibility values, each with a name, a display symbol and a sort
 * index, that register themselves in one shared static registry as they are constructed. The
 * static lookup and parse methods all read that registry, and equality depends on Name alone.
 */
using System;
using System.Linq;
using GarreTix.Common.Enumerations;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Types;

[Serializable]
public class VisibilityType : ITypedEnumerationItem
{
    /// <summary>
    /// Must stay declared above the static instances, because static initializers run in textual
    /// order; moved below them, it would still be null when their constructors call AddNewType.
    /// </summary>
    private static VisibilityTypes enumeration = new VisibilityTypes();

    public static VisibilityTypes Enumeration
    {
        get { return VisibilityType.enumeration; }
    }

    /// <summary>
    /// Has a null Name, so filtering on Name and name-based equality treat it apart from the named
    /// entries.
    /// </summary>
    public static readonly VisibilityType LastUsed = new VisibilityType(null, "Last Used", -1);
    public static readonly VisibilityType Undefined = new VisibilityType("undefined", "", 0);
    public static readonly VisibilityType Public = new VisibilityType("public", "+", 1);
    public static readonly VisibilityType Package = new VisibilityType("package", "~", 2);
    public static readonly VisibilityType Protected = new VisibilityType("protected", "#", 3);
    public static readonly VisibilityType Private = new VisibilityType("private", "-", 4);

    [ComparisonKey]
    public string Name { get; private set; }
    public string LocalizedName { get; private set; }
    public string Symbol { get; private set; }
    public int SortIndex { get; private set; }

    public string Text
    {
        get
        {
            // Undefined has an empty symbol, so its Text is just "undefined", while Public gives
            // "public (+)". For LastUsed the null Name concatenates as empty, and Trim turns "
            // (Last Used)" into "(Last Used)".
            if (string.IsNullOrWhiteSpace(Symbol))
                return this.Name;
            return (this.Name + " (" + this.Symbol + ")").Trim();
        }
    }


    ITypedEnumeration ITypedEnumerationItem.Enumeration
    {
        get { return VisibilityType.enumeration; }
    }

    private VisibilityType()
    {
    }

    public VisibilityType(string name, string symbol, int sortIndex)
    {
        this.Name = name;
        this.Symbol = symbol;
        this.SortIndex = sortIndex;
        // Only indexes of -1 or higher are registered. Every shown instance qualifies, but an item
        // built with a lower index is left out of lookups and Parse.
        if (sortIndex >= -1)
            enumeration.AddNewType(this);
    }
    public VisibilityType(string localizedName, string name, string symbol, int sortIndex)
        : this(name, symbol, sortIndex)
    {
        this.LocalizedName = localizedName;
    }

    public override string ToString()
    {
        // The three-argument constructor leaves LocalizedName null, so Name is used; for LastUsed
        // both are null and the result is null.
        return this.LocalizedName ?? this.Name;
    }

    /// <summary>
    /// Attempts to parse a string into a visibilitytype
    /// </summary>
    /// <param name="text">input text, matched against the text, name or symbol</param>
    /// <param name="defaultValue">Returned when nothing matches. If not specified, the default item is returned.</param>
    public static VisibilityType Parse(string text, VisibilityType defaultValue = null)
    {
        foreach (VisibilityType type in enumeration.GetItems())
        {
            // The first registered item whose text, name or symbol matches is returned.
            if (type.Text == text || type.Name == text || type.Symbol == text)
                return type;
        }
        return defaultValue ?? enumeration.GetDefaultItem();
    }

    public override bool Equals(object obj)
    {
        if (obj == null || this.GetType() != obj.GetType()) return false;
        // Items with the same Name are equal even if their symbols or indexes differ; GetHashCode
        // hashes that same Name so hashed collections agree.
        return ((VisibilityType)obj).Name == this.Name;
    }
    public override int GetHashCode()
    {
        if (this.Name == null) return 0;
        return this.Name.GetHashCode();
    }
    public static bool operator ==(VisibilityType value1, VisibilityType value2)
    {
        if (value1 is null)
        {
            if (value2 is null)
                return true;
            return false;
        }
        
        // A null right operand reaches Equals, which returns false.
        return value1.Equals(value2);
    }

    public static bool operator !=(VisibilityType value1, VisibilityType value2)
    {
        return (!(value1 == value2));
    }

    public static VisibilityType[] GetVisibilityTypes(bool specificValuesOnly = false)
    {
        // specificValuesOnly - skip nulls
        if (specificValuesOnly)
            return enumeration.GetItems().Where(x => x.Name != null).ToArray();

        return enumeration.ToArray();
    }

    public static string[] GetVisibilityTypeNames()
    {
        // skip nulls and empty names
        return enumeration.GetNames().Where(x => !string.IsNullOrEmpty(x)).ToArray();
    }

    /// <summary>
    /// Parses the visibility symbol, returning a visibility type.
    /// </summary>
    public static VisibilityType ParseVisibility(char symbol)
    {
        // The char becomes a one-character string, for example "#" for Protected's symbol.
        return enumeration.ParseByText(symbol.ToString());
    }

    /// <summary>
    /// Parses the specified name into an enumeration item.
    /// </summary>
    public static VisibilityType ParseVisibilityByName(string name)
    {
        return enumeration.ParseByName(name);
    }

    public static VisibilityType ParseNullableVisibilityByName(string name)
    {
        return enumeration.ParseNullableByName(name);
    }

    public class VisibilityTypes: TypedEnumeration<VisibilityType>
    {
        public override VisibilityType GetDefaultItem()
        {
            // Parse returns this when nothing matches and no defaultValue is given.
            return VisibilityType.Private;
        }
    }
}
