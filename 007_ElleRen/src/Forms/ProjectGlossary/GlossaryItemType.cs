/*
 * Loads the list of glossary item types from a GlossaryItemTypes.xml file in the application's
 * lists folder and keeps it in one static list shared by every caller. The first read of Items
 * loads the file, and later reads return that same list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core;

namespace ElleRen.Forms.ProjectGlossary
{
	#region GlossaryItemType
	public class GlossaryItemType
	{
		private static List<GlossaryItemType> items;

		private string name;

		public static List<GlossaryItemType> Items
		{
			get
			{
				if(items == null)
				{
					Initialize();
				}
				return items;
			}
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}


		private GlossaryItemType(string name)
		{
			this.name = name;
		}


		private static void Initialize()
		{
			items = LoadTypes();
		}

		private static List<GlossaryItemType> LoadTypes()
		{
			List<GlossaryItemType> items = new List<GlossaryItemType>();

			string dir = ApplicationPaths.Instance.ListsPath;
			string fileName = Path.Combine(dir, "GlossaryItemTypes.xml");
			// A missing file gives an empty, non-null list, so the Items getter does not try to
			// load it again.
			if(File.Exists(fileName))
			{
				XDocument doc = XDocument.Load(fileName);
				var xml_items = doc.Element("glossaryItemTypes").Elements("type");
				foreach(XElement xml_item in xml_items)
				{
					string name = XmlUtils.GetValue(xml_item.Attribute("name"));

					items.Add(new GlossaryItemType(name));
				}
			}


			return items;
		}


		/// <summary>
		/// Lists and combo boxes showing these objects display the type name.
		/// </summary>
		public override string ToString()
		{
			return this.name;
		}


	}
	#endregion
}
