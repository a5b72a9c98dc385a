/*
 * How search text is matched: plainly, with wildcards, or as a regular expression.
 */
using ElleRen;

namespace ElleRen.Core.Searching;

public enum SearchType
{
    Default = 0,
    WildCards,
    RegularExpression
}
