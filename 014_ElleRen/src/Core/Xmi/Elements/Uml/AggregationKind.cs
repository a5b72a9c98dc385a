/*
 * Models the UML aggregation kinds as a fixed set of named instances. Parse maps a name onto these
 * instances, and Save writes the name back as element text.
 */
namespace ElleRen.Core.Xmi.Elements.Uml
{
	using System.Collections.Generic;
	using GarreTix.Common.Utils;

	public class AggregationKind
	{
		/// <summary>
		/// This field is declared before the static instances, so the list already exists when
		/// their constructors add themselves.
		/// </summary>
		private static List<AggregationKind> items = new List<AggregationKind>();

		private string name;

		public static readonly AggregationKind None = new AggregationKind("none");
		public static readonly AggregationKind Shared = new AggregationKind("shared");
		public static readonly AggregationKind Composite = new AggregationKind("composite");

		public string Name
		{
			get { return name; }
		}

		public AggregationKind(string name)
		{
			items.Add(this);
			this.name = name;
		}

		/// <summary>
		/// Trims, then matches exactly and case-sensitively: " shared " gives Shared, "Shared"
		/// gives null. On duplicate names the earliest constructed instance wins.
		/// </summary>
		public static AggregationKind Parse(string name)
		{
			if (name == null)
				return null;
			name = name.Trim();
			foreach (AggregationKind type in items)
			{
				if (type.name == name)
					return type;
			}
			return null;
		}

		public static AggregationKind Load(XmiFile file, XmiElement owner,
			System.Xml.Linq.XElement parentElem, string name)
		{
			return AggregationKind.Parse(
				XmlUtils.GetAttributeOrElementValue(parentElem, name));
		}

		public void Save(System.Xml.XmlTextWriter xw, string elementName)
		{
			xw.WriteElementString(elementName, name);
		}
	}
}
