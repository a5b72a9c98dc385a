using System.Collections.Generic;

namespace GarreTix.Common.IO;

public interface IFileLoader
{
    /// <summary>
    /// A limit of zero is the default; skip counts rows left out before loading.
    /// </summary>
    List<List<string>> Load(int skip = 0, int limit = 0);
}

/// <summary>
/// States of the CSV parser; QuoteEscapeChar follows a quote inside a quoted value.
/// </summary>
public enum StateName
{
    None = 0,
    ValueStart = 1,
    Value = 2,
    QuoteStart = 3,
    QuotedValue = 4,
    QuoteEscapeChar = 5,
    ValueEnd = 6,
    LineEnd = 7
}
