/*
 * Extends IStructuredObject with a settable PrimitiveValue typed as object.
 */
namespace ElleRen.Core.SourceCodeParsing.StructuredFormatInterfaces;

public interface IStructuredValue : IStructuredObject
{
	object PrimitiveValue { get; set; }
}
