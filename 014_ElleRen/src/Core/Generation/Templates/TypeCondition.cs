/*
 * Describes a condition on a type name, positive unless set otherwise, and writes it out as a type
 * XML element.
 */
namespace ElleRen.Core.Generation.Templates
{
	public class TypeCondition
	{
		private string name;
		public string Name { get { return name; } set { name = value; } }

		private bool isPositive = true;
		public bool IsPositive { get { return isPositive; } set { isPositive = value; } }

		public TypeCondition()
		{ }

		public TypeCondition(string name, bool isPositive)
		{
			this.name = name;
			this.isPositive = isPositive;
		}

		public void Save(System.Xml.XmlTextWriter xw)
		{
			xw.WriteStartElement("type");
			xw.WriteAttributeString("name", name);
			// A positive condition is written with its name alone; only a negative one gets a
			// condition attribute, with the value without.
			if (!isPositive)
			{
				xw.WriteAttributeString("condition", "without");
			}
			xw.WriteEndElement();
		}
	}
}
