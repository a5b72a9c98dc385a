/*
 * Models the four object-node ordering kinds as shared instances that are looked up by name. Load
 * reads the text and Parse maps it to an instance, and Save writes the instance's name back as an
 * element.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class ObjectNodeOrderingKind
	{
		string name;
		public string Name =>name;


		public ObjectNodeOrderingKind(string name)
		{
			// Every constructed instance registers itself in items. Parse therefore finds the four
			// static kinds and any instance built later, returning the first one whose name
			// matches.
			items.Add(this);
			this.name = name;
		}

		public static ObjectNodeOrderingKind Parse(string name)
		{
			if (name == null)
				return null;
			// The name is trimmed and then compared case-sensitively. For example, " FIFO " gives
			// FIFO, while "fifo" gives null.
			name = name.Trim();

			foreach (ObjectNodeOrderingKind item in items)
			{
				if (item.name == name)
					return item;
			}

			return null;
		}

        public static ObjectNodeOrderingKind Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            return Parse(parentElem.GetAttributeOrElementValue(name));
        }
        public void Save(XmlTextWriter xw, string elementName)
        {
            xw.WriteElementString(elementName, name);
        }

		/// <summary>
		/// This field must stay above the four instances. Static initializers run in text order, so
		/// if items came later, items.Add would hit a null list.
		/// </summary>
		static List<ObjectNodeOrderingKind> items = new List<ObjectNodeOrderingKind>();
		public static readonly ObjectNodeOrderingKind Unordered = new ObjectNodeOrderingKind("unordered");
		public static readonly ObjectNodeOrderingKind Ordered = new ObjectNodeOrderingKind("ordered");
		public static readonly ObjectNodeOrderingKind LIFO = new ObjectNodeOrderingKind("LIFO");
		public static readonly ObjectNodeOrderingKind FIFO = new ObjectNodeOrderingKind("FIFO");
	}
}
