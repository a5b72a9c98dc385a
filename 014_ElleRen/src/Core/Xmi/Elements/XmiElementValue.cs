namespace ElleRen.Core.Xmi.Elements;

/// <summary>
/// A named value read from an XMI element, such as the base_Class attribute of a stereotype
/// application, which holds the id of the extended element.
/// </summary>
public class XmiElementValue
{
	public XmiElementValue(string name, object value)
	{
		Name = name;
		Value = value;
	}

	public string Name { get; }

	public object Value { get; }
}
