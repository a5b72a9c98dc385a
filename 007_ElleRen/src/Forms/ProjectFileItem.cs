using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core;

namespace ElleRen.Forms
{
	/// <summary>
	/// One entry of the recent projects list: the project's name, where it is stored, when it was
	/// last opened and last changed. RecentProjectManager writes each entry as a "project" element
	/// and reads it back with FromXElement.
	/// </summary>
	public class ProjectFileItem
	{
		public const string ElementName = "project";

		public string Name { get; set; }
		public GarreTixPath FileName { get; set; }
		public DateTime LastOpen { get; set; }
		public DateTime LastChanged { get; set; }
		/// <summary>Whether the project was found when the list was last checked (taken as found until then).</summary>
		public bool Exists { get; set; } = true;

		public ProjectFileItem(string name, GarreTixPath fileName, DateTime lastOpen)
		{
			Name = name;
			FileName = fileName;
			LastOpen = lastOpen;
		}

		/// <summary>
		/// Attribute names must stay in step with FromXElement.
		/// </summary>
		public void Write(XmlWriter writer)
		{
			writer.WriteStartElement(ElementName);
			writer.WriteAttributeString("name", Name ?? "");
			writer.WriteAttributeString("kind", FileName.Kind.ToString());
			writer.WriteAttributeString("path", FileName.Path);
			if (FileName.Server != null)
				writer.WriteAttributeString("server", FileName.Server);
			writer.WriteAttributeString("last-open", LastOpen.ToString("o", CultureInfo.InvariantCulture));
			writer.WriteAttributeString("last-changed", LastChanged.ToString("o", CultureInfo.InvariantCulture));
			writer.WriteEndElement();
		}

		/// <summary>
		/// A missing kind reads as a path on this computer, missing dates as DateTime.MinValue.
		/// </summary>
		public static ProjectFileItem FromXElement(XElement element)
		{
			Enum.TryParse(XmlUtils.GetValue(element.Attribute("kind")), out PathKind kind);
			var path = new GarreTixPath(kind, XmlUtils.GetValue(element.Attribute("path")), XmlUtils.GetValue(element.Attribute("server")));
			return new ProjectFileItem(XmlUtils.GetValue(element.Attribute("name")), path, ReadDate(element, "last-open"))
			{
				LastChanged = ReadDate(element, "last-changed")
			};
		}

		private static DateTime ReadDate(XElement element, string attribute)
		{
			return DateTime.TryParse(XmlUtils.GetValue(element.Attribute(attribute)), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime value) ? value : DateTime.MinValue;
		}
	}
}
