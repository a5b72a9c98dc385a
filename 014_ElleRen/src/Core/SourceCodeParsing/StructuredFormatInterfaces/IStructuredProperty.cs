/*
 * Pairs a settable Name with a read-only IStructuredObject Value.
 */
namespace ElleRen.Core.SourceCodeParsing.StructuredFormatInterfaces;

public interface IStructuredProperty
{
	string Name { get; set; }
	IStructuredObject Value { get; }
}
