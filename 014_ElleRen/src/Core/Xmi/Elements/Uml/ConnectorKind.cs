/*
 * Connector kinds are kept in a static registry that Parse searches by name, so a kind is read and
 * written in XMI as a plain string.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Connector kind
	/// </summary>
	public class ConnectorKind
	{

		#region Static Properties

		/// <summary>
		/// This list must be declared before Assembly and Delegation, because static initializers
		/// run in textual order and the constructor adds each new kind to it.
		/// </summary>
		private static List<ConnectorKind> items = new List<ConnectorKind>();

		public static readonly ConnectorKind Assembly = new ConnectorKind("assembly");
		public static readonly ConnectorKind Delegation = new ConnectorKind("delegation");
		#endregion


		#region Fields

		private string name;
		#endregion


		#region Properties

		public string Name
		{
			get { return name; }
		}
		#endregion


		#region Construction

		public ConnectorKind(string name)
		{
			items.Add(this);
			this.name = name;
		}


		/// <summary>
		/// Trims the name, then compares it exactly. " delegation " gives Delegation, while
		/// "Delegation" or an unknown name gives null. If two kinds share a name, the first one
		/// registered wins.
		/// </summary>
		public static ConnectorKind Parse(string name)
		{
			if (name == null)
				return null;
			name = name.Trim();

			foreach (ConnectorKind item in items)
			{
				if (item.name == name)
					return item;
			}
			return null;
		}


		public static ConnectorKind Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
		{
			return Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
		}


		public void Save(XmlTextWriter xw, string elementName)
		{
			xw.WriteElementString(elementName, name);
		}
		#endregion
	}
}
