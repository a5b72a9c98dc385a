/*
 * Declares Parse, which turns a data string into an IStructuredObject.
 */
namespace ElleRen.Core.SourceCodeParsing.StructuredFormatInterfaces;

public interface IStructuredDataParser
{
	IStructuredObject Parse(string data);
}
