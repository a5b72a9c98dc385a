/*
 * Pairs a display text with any object: ToString returns the text, so any list that shows items by
 * their string form shows the text, while ObjectItem carries the value.
 */
namespace ElleRen.Core.Utils {
public class ObjectComboItem
{
	private object objectItem;
	private string text;

	// *********************************************************************************

	public object ObjectItem
	{
		get { return objectItem; }
		set { objectItem = value; }
	}

	public string Text
	{
		get { return text; }
		set { text = value; }
	}

	// *********************************************************************************

	public ObjectComboItem(string text, object obj)
	{
		this.objectItem = obj;
		this.text = text;
	}

	// *********************************************************************************

	public override string ToString()
	{
		// A null text shows as an empty string.
		return text ?? "";
	}
}
}
