/*
 * Extends IStructuredObject with a sequence of items and an integer Count.
 */
namespace ElleRen.Core.SourceCodeParsing.StructuredFormatInterfaces;

public interface IStructuredList : IStructuredObject
{
	IEnumerable<IStructuredObject> Items { get; }
	int Count { get; }

}
