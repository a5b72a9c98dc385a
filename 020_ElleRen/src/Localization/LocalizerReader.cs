/*
 * Reads a localization XML file into a Localizer by streaming its nodes and tracking the open
 * elements as a ">"-joined path. Form and group elements set the current ids, and each item under
 * them adds its value, plus tooltip and title when present. Load reads the path passed to it, not
 * FileName.
 */
using System;
using System.Xml;

namespace ElleRen.Localization
{
	public class LocalizerReader
	{
		private string fileName;
		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		public LocalizerReader(string fileName)
		{
			this.fileName = fileName;
		}

		private Localizer localizer;

		public Localizer Load(string fileName)
		{
			localizer = new Localizer();
			using (XmlTextReader xr = new XmlTextReader(fileName))
			{
				string entityPath = "";
				while (xr.Read())
				{
					switch (xr.NodeType)
					{
						case XmlNodeType.Element:
							string oldPath = entityPath;
							// Nesting grows the path, e.g. "language>" becomes "language>items>".
							entityPath += xr.Name + ">";
							LoadElement(xr, entityPath);
							// Self-closing elements raise no EndElement, so the path is restored
							// here.
							if (xr.IsEmptyElement)
							{
								entityPath = oldPath;
							}
							break;
						case XmlNodeType.Text:
							LoadText(xr, entityPath);
							break;
						case XmlNodeType.EndElement:
							LoadEndElement(xr, entityPath);
							// Drops the last segment: for "language>items>" (length 15), searching
							// back from index 13 finds 8, leaving "language>".
							int index = entityPath.LastIndexOf(">", entityPath.Length - 2);
							entityPath = entityPath.Substring(0, index + 1);
							break;
						case XmlNodeType.Attribute:
							break;
					}
				}
			}
			return localizer;
		}
		private void LoadEndElement(XmlTextReader xr, string entityPath)
		{
		}
		private void LoadText(XmlTextReader xr, string entityPath)
		{
		}
		/// <summary>
		/// Items use the last form and group ids seen, or null if none came first.
		/// </summary>
		string currentForm;
		string currentGroup;
		private void LoadElement(XmlTextReader xr, string entityPath)
		{
			switch (entityPath)
			{
				case "language>items>form>":
					currentForm = xr.GetAttribute("id");
					break;
				case "language>items>form>group>":
					currentGroup = xr.GetAttribute("id");
					break;
				case "language>items>form>group>item>":
					string key, value, tooltip, title;
					key = xr.GetAttribute("key");
					value = xr.GetAttribute("value");
					localizer.AddLocalizedItem(currentForm, currentGroup, key, value);
					tooltip = xr.GetAttribute("tooltip");
					if (tooltip != null)
					{
						localizer.AddLocalizedTooltip(currentForm, currentGroup, key, tooltip);
					}
					title = xr.GetAttribute("title");
					if (title != null)
					{
						localizer.AddLocalizedTitle(currentForm, currentGroup, key, title);
					}
					break;
			}
		}
	}
}
