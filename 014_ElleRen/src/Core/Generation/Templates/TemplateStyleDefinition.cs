/*
 * Holds a named style and the file it points to, and moves it to and from a style XML element
 * whose name and file attributes carry the two values; Load reads that element into a new instance
 * and Save writes one.
 */
using System;
using GarreTix.Common.Utils;
using System.Xml.Linq;

namespace ElleRen.Core.Generation.Templates
{
	public class TemplateStyleDefinition
	{
		private Template template;
		public Template Template { get { return template; } }

		private string name;
		public string Name { get { return name; } set { name = value; } }

		private string file;
		public string File { get { return file; } set { file = value; } }

		protected TemplateStyleDefinition()
		{ }

		public TemplateStyleDefinition(Template template, string name, string file)
		{
			this.template = template;
			this.name = name;
			this.file = file;
		}

		public static TemplateStyleDefinition Load(Template template, XElement elem)
		{
			TemplateStyleDefinition def = new TemplateStyleDefinition();
			def.Name = GarreTix.Common.Utils.XmlUtils.GetValue(elem.Attribute("name"));
			def.File = GarreTix.Common.Utils.XmlUtils.GetValue(elem.Attribute("file"));
			return def;
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Save writes the same element and attribute names that Load reads, so a saved style loads
		/// back with equal Name and File.
		/// </summary>
		public void Save(System.Xml.XmlTextWriter xw)
		{
			xw.WriteStartElement("style");
			xw.WriteAttributeString("name", name);
			xw.WriteAttributeString("file", file);
			xw.WriteEndElement();
		}
	}
}
