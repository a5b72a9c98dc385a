/*
 * Defines the lower-case ids of the language-neutral data types, with case-insensitive tests of
 * which kind an id, or a UmlType's CommonTypeId, belongs to. Each test returns false for null, and
 * the UmlType overloads also return false for a null type.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.Projecting.Types;

/// <summary>
/// The language-neutral data types. Each type of a language's type set names the common type it
/// stands for (its CommonTypeId), so a type can be carried over from one language to another and
/// templates can ask what kind of value it holds.
/// </summary>
public static class CommonType
{
    /// <summary>
    /// The tests below compare these ids without case. A switch on CommonTypeId, however, as in
    /// UmlType.GetRuntimeTypeEquivalent, matches only these exact lower-case strings.
    /// </summary>
    public const string String = "string";
    public const string Char = "char";
    public const string Boolean = "boolean";
    public const string Byte = "byte";
    public const string Short = "short";
    public const string Int = "int";
    public const string Long = "long";
    public const string Float = "float";
    public const string Double = "double";
    public const string Decimal = "decimal";
    public const string Date = "date";
    public const string Time = "time";
    public const string DateTime = "datetime";
    public const string Binary = "binary";
    public const string Guid = "guid";
    public const string Object = "object";

    /// <summary>
    /// The integers are a subset of the numbers: IsNumberType("Float") is true while
    /// IsIntegerType("float") is false. Char and Boolean belong to neither set.
    /// </summary>
    private static readonly HashSet<string> integerTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { Byte, Short, Int, Long };
    private static readonly HashSet<string> numberTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { Byte, Short, Int, Long, Float, Double, Decimal };
    /// <summary>
    /// Date, Time and DateTime all count as date types, so IsDateType("TIME") is true.
    /// </summary>
    private static readonly HashSet<string> dateTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { Date, Time, DateTime };

    /// <summary>Every common type id.</summary>
    public static readonly IReadOnlyList<string> All = new[] { String, Char, Boolean, Byte, Short, Int, Long, Float, Double, Decimal, Date, Time, DateTime, Binary, Guid, Object };

    public static bool IsIntegerType(string commonTypeId) => commonTypeId != null && integerTypes.Contains(commonTypeId);
    public static bool IsNumberType(string commonTypeId) => commonTypeId != null && numberTypes.Contains(commonTypeId);
    public static bool IsStringType(string commonTypeId) => string.Equals(commonTypeId, String, StringComparison.OrdinalIgnoreCase);
    public static bool IsCharType(string commonTypeId) => string.Equals(commonTypeId, Char, StringComparison.OrdinalIgnoreCase);
    public static bool IsBooleanType(string commonTypeId) => string.Equals(commonTypeId, Boolean, StringComparison.OrdinalIgnoreCase);
    public static bool IsDateType(string commonTypeId) => commonTypeId != null && dateTypes.Contains(commonTypeId);

    /// <summary>
    /// These read CommonTypeId. For a type with no id set, that falls back to its base type's id
    /// and then to the id matching its local name. So a custom type named "Int" counts as an
    /// integer.
    /// </summary>
    public static bool IsIntegerType(UmlType type) => IsIntegerType(type?.CommonTypeId);
    public static bool IsNumberType(UmlType type) => IsNumberType(type?.CommonTypeId);
    public static bool IsStringType(UmlType type) => IsStringType(type?.CommonTypeId);
    public static bool IsCharType(UmlType type) => IsCharType(type?.CommonTypeId);
    public static bool IsBooleanType(UmlType type) => IsBooleanType(type?.CommonTypeId);
    public static bool IsDateType(UmlType type) => IsDateType(type?.CommonTypeId);
}
