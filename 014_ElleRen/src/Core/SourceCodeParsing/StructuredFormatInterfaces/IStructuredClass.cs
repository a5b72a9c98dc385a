/*
 * Extends IStructuredObject with a list of properties, each readable by name as a structured
 * object or as a bool, nullable int, nullable decimal, nullable bool or string.
 */
namespace ElleRen.Core.SourceCodeParsing.StructuredFormatInterfaces;

public interface IStructuredClass : IStructuredObject
{
	IEnumerable<IStructuredProperty> Properties { get; }
	
	bool GetPropertyBooleanValue(string name);
	int? GetPropertyNullableIntValue(string name);
	decimal? GetPropertyNullableDecimalValue(string name);
	bool? GetPropertyNullableBooleanValue(string name);
	string GetPropertyStringValue(string name);
	
	IStructuredObject GetPropertyValue(string name);
}
