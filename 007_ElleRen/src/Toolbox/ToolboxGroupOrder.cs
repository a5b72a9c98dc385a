using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Toolbox
{
	/// <summary>
	/// The order of the palette groups for one diagram type (the context), stored as a
	/// "group-order" element with one "group" child per group name in the toolbox file.
	/// </summary>
	public class ToolboxGroupOrder
	{
		public const string ElementName = "group-order";

		public string Context { get; set; }

		public List<string> Groups { get; } = new List<string>();

		internal static ToolboxGroupOrder FromXElement(XElement xgroupOrder)
		{
			var result = new ToolboxGroupOrder();
			result.Context = XmlUtils.GetValue(xgroupOrder.Attribute("context"));
			result.Groups.AddRange(xgroupOrder.Elements("group").Select(x => XmlUtils.GetValue(x.Attribute("name"))).Where(x => x != null));
			return result;
		}

		/// <summary>
		/// Element and attribute names must stay in step with FromXElement.
		/// </summary>
		internal void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement(ElementName);
			xw.WriteAttributeString("context", Context);
			foreach (string group in Groups)
			{
				xw.WriteStartElement("group");
				xw.WriteAttributeString("name", group);
				xw.WriteEndElement();
			}
			xw.WriteEndElement();
		}
	}
}
