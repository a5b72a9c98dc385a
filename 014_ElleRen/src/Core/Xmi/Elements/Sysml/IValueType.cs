using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a value type over a base data type, with a quantity kind and a unit given as instance
/// specifications.
/// </summary>
public interface IValueType : IXmiElement
{
	IDataType Base_DataType { get; set; }
	IInstanceSpecification QuantityKind { get; set; }
	IInstanceSpecification Unit { get; set; }
}
