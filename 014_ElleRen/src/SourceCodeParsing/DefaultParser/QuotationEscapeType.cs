/*
 * Selects whether a quote inside a string is escaped by a backslash or by doubling it.
 */
namespace ElleRen.SourceCodeParsing.DefaultParser
{
    public enum QuotationEscapeType
    {
        Backslash,
        TwoQuotationMarks
    }
}
